/*
 * Tests of a dive from its start to its end: carry-in and depth chosen on the title screen,
 * dropping medals by touch, pocket payouts, the oxygen drain and its alarm, fish and bubbles,
 * surfacing, running out of oxygen, bomb damage and the two emergency buttons. Several expected
 * scores fit the 100 medals a dive starts with here, which the touch test shows as 97 left after
 * three single drops.
 */
using UnityEngine;
using Xunit;

public class DiveTests
{
	[Fact]
	public void TheStartButtonPlaysItsSoundAndDivesWithTheCarryInAndDepth()
	{
		Game g = new Game();
		g.Gm.SetScore(500);
		g.Gm.SetMaxRank(3);
		// Motikomi2 and a typed 300 set the carry-in and two DepthUp clicks raise the depth, so
		// the dive starts with score 300 and rank 2, shown with the 03 name sprite and music.
		g.Run("click Motikomi2", "type MotikomiInput 300", "click DepthUp", "click DepthUp", "show", "click Start");
		Assert.Contains("se_38", Engine.sounds);
		g.Run("wait 0.1");
		Assert.Equal(new[] { 300, 2 }, new[] { g.Pm.GetScore(), g.Pm.GetRank() });
		string screen = g.Show();
		Assert.Contains("Kaisoumei sprite text_kaisoumei03", screen);
		Assert.Contains("bgm_03", screen);
	}

	[Fact]
	public void ATouchDropsTheMedalsOfADropOneMedalEach()
	{
		Game g = new Game();
		// With item 8 bought and equipped, one touch drops three medals: remain reads 2 at once
		// and 0 a second later, and the score ends at 97, one per medal.
		g.Gm.SetBuy(8, 1);
		g.Gm.SetEquip(8, 1);
		g.Dive();
		int before = Game.Count("Medal S Prefab(Clone)");
		g.Run("touch 480 320");
		Assert.Equal(2, g.Pm.GetRemain());
		g.Run("wait 1");
		Assert.Equal(before + 3, Game.Count("Medal S Prefab(Clone)"));
		Assert.Equal(97, g.Pm.GetScore());
		Assert.Contains("Remain label 0", g.Show());
	}

	[Fact]
	public void NothingDropsWithoutMedals()
	{
		Game g = new Game().Dive();
		// Adding the negated score brings it to exactly zero.
		g.Pm.AddScore(-g.Pm.GetScore());
		int before = Game.Count("Medal S Prefab(Clone)");
		g.Run("touch 480 320", "wait 1");
		Assert.Equal(before, Game.Count("Medal S Prefab(Clone)"));
	}

	[Fact]
	public void ContinuousDroppingStartsAndStopsWithATouch()
	{
		Game g = new Game();
		// Renzoku1 turns on continuous dropping; 2 s of it must leave the score between 75 and 85,
		// and a second touch stops it, so the score then holds for a full second.
		g.Run("click Renzoku1");
		g.Dive();
		g.Run("touch 480 320", "wait 2");
		Assert.InRange(g.Pm.GetScore(), 75, 85);
		g.Run("touch 480 320");
		int left = g.Pm.GetScore();
		g.Run("wait 1");
		Assert.Equal(left, g.Pm.GetScore());
	}

	[Fact]
	public void ThePocketPaysAndOxygenFallsAfterTheGraceTimeWithTheAlarmBelowThirtyPercent()
	{
		Game g = new Game().Dive();
		// Three S hits and one G hit give score 108 and got 8; oxygen stays at its full 10000
		// through the first 4 s, then falls by about 150 over the next second.
		g.Run("hit Pocket S 3", "hit Pocket G");
		Assert.Equal(new[] { 108, 8 }, new[] { g.Pm.GetScore(), g.Pm.GetGot() });
		Assert.Equal(10000f, g.Pm.GetOxygen());
		g.Wait(4);
		float before = g.Pm.GetOxygen();
		g.Wait(1);
		Assert.InRange(before - g.Pm.GetOxygen(), 149f, 151f);
		// The slider shows oxygen as a fraction of the full 10000.
		Assert.Equal(g.Pm.GetOxygen() / 10000f, Game.Get<UISlider>("Oxygen").sliderValue);

		// 2500 is 25% of 10000, below the 30% in the test's name, so within 0.1 s the bar turns
		// red or yellow and se_44 is written to Out.
		g.Pm.SetOxygen(2500);
		g.Run("wait 0.1");
		Assert.Matches("OxygenBar sprite gage_(red|yellow)_oxygen", g.Show());
		Assert.Contains("se_44", g.Out.ToString());
	}

	[Fact]
	public void AFishThatTakesAMedalRisesAndPaysItsBonus()
	{
		Game g = new Game().Dive();
		// After 5.5 s the fish is hit with S; within 5 s record 7 must read 20, and a second later
		// two gold medals exist and record 2 reads 20.
		g.Wait(5.5f);
		g.Run("hit Fish0 S");
		Assert.Contains("se_00", Engine.sounds);
		Assert.True(g.WaitFor(() => g.Gm.GetRecord(7) == 20, 5));
		g.Wait(1);
		Assert.Equal(2, Game.Count("Medal G Prefab(Clone)"));
		Assert.Equal(20, g.Gm.GetRecord(2));
	}

	[Fact]
	public void AMedalIntoABubbleGivesBackOxygen()
	{
		Game g = new Game().Dive();
		g.Pm.SetOxygen(5000);
		// From 5000 one S hit on the bubble must give back close to 1500, ending between 6490 and
		// 6500.
		g.Run("hit Bubble0 S");
		Assert.InRange(g.Pm.GetOxygen(), 6490f, 6500f);
	}

	[Fact]
	public void SurfacingCountsDownAndReturnsToTheTitleWithTheRecords()
	{
		Game g = new Game().Dive();
		// The first Fujou click only lights bt_chuushi_on; the PlayManager still exists 4 s after
		// the second click and is gone 3.1 s after the third, when records 1 and 6 hold 125 and
		// record 5 falls in 7 to 8, close to the 0.1 + 4 + 3.1 s spent in the dive.
		g.Run("hit Pocket R", "click Fujou");
		Assert.Contains("Fujou sprite bt_chuushi_on", g.Show());
		g.Run("click Fujou");
		g.Wait(4);
		Assert.NotNull(GameObject.FindWithTag("PlayManager"));
		g.Run("click Fujou");
		g.Wait(3.1f);
		Assert.Null(GameObject.FindWithTag("PlayManager"));
		Assert.NotNull(Game.Obj("TitlePanel"));
		Assert.Equal(new[] { 125, 125 }, new[] { g.Gm.GetRecord(1), g.Gm.GetRecord(6) });
		Assert.InRange(g.Gm.GetRecord(5), 7, 8);
	}

	[Fact]
	public void OutOfOxygenTheEmergencyBombsFallHalfTheMedalsGoAndTheDiveEnds()
	{
		Game g = new Game().Dive();
		// With no input, oxygen runs out within 75 s; the score is then 50, half the starting 100,
		// bombs and se_39 follow within 0.1 s, and the PlayManager is gone within 4 s while
		// GameManager keeps the 50.
		Assert.True(g.WaitFor(() => g.Pm.GetKinkyuuFlag() != 0, 75));
		Assert.Equal(50, g.Pm.GetScore());
		g.Wait(0.1f);
		Assert.True(Game.Count("Bomb(Clone)") > 0);
		Assert.Contains("se_39", Engine.sounds);
		Assert.True(g.WaitFor(() => GameObject.FindWithTag("PlayManager") == null, 4));
		Assert.Equal(50, g.Gm.GetScore());
	}

	[Theory]
	[InlineData(12, 1200)]
	[InlineData(13, 1400)]
	[InlineData(14, 1500)]
	public void TheMedalsLostDependOnTheReducer(int equip, int left)
	{
		Game g = new Game();
		g.Gm.SetScore(1600);
		g.Gm.SetEquip(equip, 1);
		g.Dive();
		g.Pm.SetOxygen(0);
		g.Wait(0.1f);
		Assert.Equal(left, g.Pm.GetScore());
	}

	[Fact]
	public void BombDamageIsHalfTheOxygenWithinBoundsAndLessUnderItemThree()
	{
		PlayManager pm = new Game().Dive().Pm;
		float[] left = new float[5];
		// The expected values show the rule: 10000 loses 3000 (the cap), 1500 loses 1000 (the
		// floor) and 4000 loses half, 2000; item 3 at level 1 halves the 3000 to 1500, and at
		// level 2 cuts it to 600.
		float[] start = { 10000, 1500, 4000, 10000, 10000 };
		for (int i = 0; i < 5; i++)
		{
			if (i == 3) pm.SetItemFlag(3, 1);
			if (i == 4) pm.SetItemFlag(3, 2);
			pm.SetOxygen(start[i]);
			pm.BombDamage();
			left[i] = pm.GetOxygen();
		}
		Assert.Equal(new[] { 7000f, 500f, 2000f, 8500f, 9400f }, left);
	}

	[Fact]
	public void TheOxygenTankAndLifeboatButtonsOpenOnlyWhenTheirConditionsHold()
	{
		Game g = new Game();
		// Both buttons start disabled; at 5000 oxygen, Sansokan costs 50 medals and adds about
		// 3000, and a second click finds it disabled. After 35 s Kyuu can be clicked; its flag is
		// 1, then back to 0 10.1 s later.
		g.Gm.SetEquip(15, 1);
		g.Dive();
		string screen = g.Show();
		Assert.Contains("Sansokan button disabled", screen);
		Assert.Contains("Kyuu button disabled", screen);
		g.Pm.SetOxygen(5000);
		g.Run("wait 0.02", "click Sansokan");
		Assert.Equal(50, g.Pm.GetScore());
		Assert.InRange(g.Pm.GetOxygen(), 7990f, 8000f);
		Assert.Contains("se_26", Engine.sounds);
		g.Run("click Sansokan");
		Assert.Contains("Sansokan is disabled", g.Out.ToString());

		g.Wait(35);
		g.Run("click Kyuu");
		Assert.Equal(1, g.Pm.GetKyuuFlag());
		Assert.Contains("Kyuu sprite bt_kyuu_act", g.Show());
		g.Wait(10.1f);
		Assert.Equal(0, g.Pm.GetKyuuFlag());
	}
}
