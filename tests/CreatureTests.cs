/*
 * Each test builds a fresh Game, dives, then issues hit, wait and click commands and checks tagged
 * or named objects, counts of clones, sprite names in Show's text and values read from PlayManager
 * and GameManager. Time passes only through Run's wait, Wait or WaitFor, which step frames, so
 * limits such as 15 or 400 are game seconds rather than real time.
 */
using UnityEngine;
using Xunit;

public class CreatureTests
{
	/// <summary>
	/// Counts only active objects tagged KyougyoAttack that the engine has not yet destroyed, so an
	/// attack drops out once it is destroyed or deactivated.
	/// </summary>
	static int AttackCount() { return GameObject.FindGameObjectsWithTag("KyougyoAttack").Length; }

	[Fact]
	public void TheCreatureComesUpAtItsDistanceAndItsBombsHurtOrBreak()
	{
		Game g = new Game().Dive();
		// Ninety-nine pocket hits still leave the emerge flag at 0; the single hit on the next
		// line, the hundredth, brings up the guidance sprite text_guidance01.
		g.Run("hit Pocket S 99");
		Assert.Equal(0, g.Pm.GetEmergeFlag());
		g.Run("hit Pocket S");
		Assert.Contains("Guidance sprite text_guidance01", g.Show());
		Assert.True(g.WaitFor(() => AttackCount() > 0, 15));
		// One S hit on the bomb clone, 0.1 s after the attack appears, must clear every attack
		// object.
		g.Run("wait 0.1", "hit Bakurai(Clone) S");
		Assert.Equal(0, AttackCount());

		Assert.True(g.WaitFor(() => g.Pm.GetEmergeFlag() == 1, 20));
		g.Run("hit Pocket S 12");
		Assert.True(g.WaitFor(() => AttackCount() > 0, 25));
		float before = 0;
		// While an attack exists, the lambda keeps storing the current oxygen in before, so once
		// the attack ends, before minus the oxygen now is what that attack took, which must be at
		// least 1000.
		Assert.True(g.WaitFor(() => { if (AttackCount() > 0) before = g.Pm.GetOxygen(); return AttackCount() == 0; }, 16));
		Assert.True(before - g.Pm.GetOxygen() >= 1000f);
		Assert.Equal("sprite_invisible", Game.Get<UISprite>("Guidance").spriteName);
	}

	[Fact]
	public void MedalsWearTheCreatureDownAndItsDeathPaysAndGoesDeeper()
	{
		Game g = new Game().Dive();
		g.Run("hit Pocket S 100", "hit Kyougyo0 S 10");
		// After 100 pocket hits, ten S hits on Kyougyo0 leave the gauge at 50 of 60 and the bar
		// red.
		Assert.Equal(50f / 60f, Game.Get<UISlider>("KyougyoGauge").sliderValue, 3);
		Assert.Contains("KyougyoBar sprite gage_red_kyougyo", g.Show());
		// One R hit then finishes it: rank becomes 1, record 7 reads 120, twelve gold medal clones
		// appear, and the back wall, name sprite and music all switch to their 02 set.
		g.Run("hit Kyougyo0 R", "wait 1");
		Assert.Equal(1, g.Pm.GetRank());
		Assert.Equal(120, g.Gm.GetRecord(7));
		Assert.Equal(12, Game.Count("Medal G Prefab(Clone)"));
		Assert.Equal("back_02", Game.Obj("BackWall").GetComponent<Renderer>().material.name);
		string screen = g.Show();
		Assert.Contains("Kaisoumei sprite text_kaisoumei02", screen);
		Assert.Contains("bgm_02", screen);
	}

	[Fact]
	public void BombStrengthFollowsTheCreatureAndTheLastOne()
	{
		PlayManager pm = new Game().Dive().Pm;
		// Argument pairs and expected strengths: (0,0) gives 1, (7,7) gives 36, (7,8) gives 10 and
		// (7,2) gives 135.
		Assert.Equal(new[] { 1, 36, 10, 135 }, new[] { pm.GetBakuraiHP(0, 0), pm.GetBakuraiHP(7, 7), pm.GetBakuraiHP(7, 8), pm.GetBakuraiHP(7, 2) });
	}

	[Fact]
	public void BonusesSplitIntoMedalKinds()
	{
		Game g = new Game().Dive();
		BonusSpawner bs = GameObject.FindWithTag("PlayManager").GetComponent<BonusSpawner>();
		int plain = Game.Count("Medal S Prefab(Clone)");
		// GetBonus first holds the whole 10000, which is then paid out within 120 s; new S medals
		// are counted against those present before, while the other kinds start from none.
		bs.AddBonus(10000, 1, 1, 1, 1);
		Assert.Equal(10000, bs.GetBonus());
		Assert.True(g.WaitFor(() => bs.GetBonus() == 0, 120));
		Assert.Equal(new[] { 3137, 810, 50, 2, 1 }, new[] {
			Game.Count("Medal S Prefab(Clone)") - plain, Game.Count("Medal G Prefab(Clone)"), Game.Count("Medal P Prefab(Clone)"),
			Game.Count("Medal R Prefab(Clone)"), Game.Count("Medal B Prefab(Clone)") });
	}

	[Fact]
	public void TheLastDeathRecordsTheClearAndTheSilentStaffRollReturnsToTheTitle()
	{
		Game g = new Game().Dive();
		g.Wait(2);
		int[] maxHP = { 60, 120, 240, 480, 1000, 2200, 5000, 15000 };
		for (int r = 0; r < 8; r++)
		{
			// Each pass uses 7 pocket B hits and then maxHP[r] / 125 + 1 R hits, for example 60 /
			// 125 + 1 = 1 on the first pass and 15000 / 125 + 1 = 121 on the last; rank must rise
			// by exactly one each time.
			g.Run("hit Pocket B 7", "hit Kyougyo" + r + " R " + (maxHP[r] / 125 + 1));
			Assert.Equal(r + 1, g.Pm.GetRank());
		}
		Assert.Equal(1, g.Pm.GetEndingFlag());
		Assert.InRange(g.Gm.GetRecord(0), 1, 359999);
		// Cleared so that the check below sees only the sounds of the next 10 s, during which no
		// se_ sound may play.
		Engine.sounds.Clear();
		g.Wait(10);
		Assert.DoesNotContain(Engine.sounds, s => s.StartsWith("se_"));
		Assert.NotEqual("", Game.Get<UILabel>("Staffroll").text);
		// Allows up to 400 s for the title panel to come back, after which the infinite-mode
		// button must be enabled.
		Assert.True(g.WaitFor(() => Game.Obj("TitlePanel") != null, 400));
		Assert.Contains("ToInfinite button enabled", g.Show());
	}

	[Fact]
	public void InfiniteModeClimbsUnlocksEquipmentAndSendsBigAttacksFromDepthEight()
	{
		Game g = new Game();
		// Record 0 is the one the last-death test shows a clear writes to, and here it is set
		// before the start scene loads so that ToInfinite can be clicked.
		g.Gm.UpdateRecord(0, 5000);
		g.Run("load start", "click ToInfinite");
		g.Dive();
		Assert.Contains("MugenSindo label 0", g.Show());
		Assert.Equal(1, g.Pm.GetBakuraiHP(0, 0));
		// Two R pocket hits play se_04 and turn on the bt_2soku equipment sprite.
		g.Run("hit Pocket R 2", "wait 0.1");
		Assert.Contains("se_04", Engine.sounds);
		Assert.Contains("MugensinEquip sprite bt_2soku_on", g.Show());
		// Five R hits on each of the eight creatures take the depth label from 0 to 8, after which
		// GetBakuraiHP(0, 9) gives 41 and a BakuraiBig clone must appear within 40 s.
		for (int r = 0; r < 8; r++) g.Run("hit Kyougyo" + r + " R 5");
		Assert.Contains("MugenSindo label 8", g.Show());
		Assert.Equal(41, g.Pm.GetBakuraiHP(0, 9));
		Assert.True(g.WaitFor(() => Game.Count("BakuraiBig(Clone)") > 0, 40));
	}
}
