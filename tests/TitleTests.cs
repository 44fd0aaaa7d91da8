/*
 * Exercises the title screen through the Game harness: the save file, shop, equip groups, records,
 * dive settings, infinite mode and codes. Each test builds a new Game, and passing freshSave false
 * lets one Game read the file an earlier Game wrote.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
	[Fact]
	public void FirstRunWritesTheInitialSaveAndALaterRunReadsItBack()
	{
		Game g = new Game();
		string save = File.ReadAllText(Game.SaveFile);
		// Newlines around each expected line stop, for example, score=100 from matching
		// score=1000.
		foreach (string line in new[] { "score=100", "buy0=1", "equip0=1", "buy6=1", "equip6=1", "equip1=0", "record0=360000" })
			Assert.Contains("\n" + line + "\n", save);
		Assert.Contains("bgm_title", Engine.sounds);

		g.Gm.SetScore(555);
		g.Run("wait 0.02");
		File.WriteAllText(Game.SaveFile, File.ReadAllText(Game.SaveFile).Replace("bgmVolume=0.5", "bgmVolume=0.25").Replace("seVolume=1", "seVolume=0.75"));
		// The reload reads back the score and the hand-edited volumes: 0.25 on every BGM source
		// and 0.75 on the SE source.
		g = new Game(freshSave: false);
		Assert.Equal(555, g.Gm.GetScore());
		Assert.All(GameObject.FindWithTag("BGMManager").GetComponentsInChildren<AudioSource>(), s => Assert.Equal(0.25f, s.volume));
		Assert.Equal(0.75f, GameObject.FindWithTag("SEManager").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void ShopShowsTheSelectionAndBuysAndEquips()
	{
		Game g = new Game();
		// The starting score of 100 is below item 1's price of 250, so Buy stays disabled.
		g.Run("click Equip", "click Equip1");
		Assert.False(Game.Obj("TitlePanel").activeSelf);
		string screen = g.Show();
		Assert.Contains("BuyTarget sprite bt_2soku_on", screen);
		Assert.Contains("Price label [FF8080]250", screen);
		Assert.Contains("Buy button disabled", screen);
		Assert.Contains("Equip2 sprite bt_secret", screen);
		g.Run("click Equip2");
		Assert.Contains("Equip2 is disabled", g.Out.ToString());

		g.Gm.SetScore(1000);
		// Buying leaves 1000 - 250 = 750, equips item 1 in place of item 0 and reveals item 2.
		g.Run("wait 0.02", "click Buy");
		Assert.Equal(750, g.Gm.GetScore());
		Assert.Equal(new[] { 0, 1 }, new[] { g.Gm.GetEquip(0), g.Gm.GetEquip(1) });
		Assert.Contains("Equip2 sprite bt_3soku_off", g.Show());
		g.Run("click Equip0");
		Assert.Equal(new[] { 1, 0 }, new[] { g.Gm.GetEquip(0), g.Gm.GetEquip(1) });

		// Item 16 costs 400, taking the score from 750 to 350, and a second click unequips it.
		g.Run("click Equip16", "click Buy");
		Assert.Equal(350, g.Gm.GetScore());
		Assert.Equal(1, g.Gm.GetEquip(16));
		g.Run("click Equip16");
		Assert.Equal(0, g.Gm.GetEquip(16));
		g.Run("click Back");
		Assert.True(Game.Obj("TitlePanel").activeSelf);
	}

	[Fact]
	public void TheLastItemUnlocksOnlyWhenEveryOtherIsBought()
	{
		Game g = new Game();
		g.Run("click Equip");
		// Buying items 0 to 21 still hides item 23; it appears only once item 22 is bought too.
		for (int i = 0; i < 22; i++) g.Gm.SetBuy(i, 1);
		Assert.Contains("Equip23 sprite bt_secret", g.Show());
		g.Gm.SetBuy(22, 1);
		Assert.Contains("Equip23 sprite bt_saigo_off", g.Show());
	}

	[Fact]
	public void SetEquipKeepsOneItemInEachGroupAndTogglesTheRest()
	{
		GameManager gm = new Game().Gm;
		int[] Equips(int from, int count) { return Enumerable.Range(from, count).Select(gm.GetEquip).ToArray(); }
		// Items 0 to 5 keep exactly one equipped and fall back to 0; items 6 to 11 keep 6 in the
		// same way; items 12 to 14 allow one or none; items 20 and 21 stay on together.
		gm.SetEquip(3, 1);
		Assert.Equal(new[] { 0, 0, 0, 1, 0, 0 }, Equips(0, 6));
		gm.SetEquip(3, 0);
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, Equips(0, 6));
		gm.SetEquip(9, 0);
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, Equips(6, 6));
		gm.SetEquip(13, 1);
		gm.SetEquip(14, 1);
		Assert.Equal(new[] { 0, 0, 1 }, Equips(12, 3));
		gm.SetEquip(14, 0);
		Assert.Equal(new[] { 0, 0, 0 }, Equips(12, 3));
		gm.SetEquip(20, 1);
		gm.SetEquip(21, 1);
		Assert.Equal(new[] { 1, 1 }, Equips(20, 2));
	}

	[Fact]
	public void UpdateRecordKeepsTheBestTimeTheHighestAndTheSums()
	{
		GameManager gm = new Game().Gm;
		// Record 0 keeps the smallest nonzero value, record 1 keeps the largest, and record 3
		// keeps the total 2 + 3 = 5 without the -1.
		gm.UpdateRecord(0, 5000);
		gm.UpdateRecord(0, 9000);
		gm.UpdateRecord(0, 0);
		gm.UpdateRecord(1, 30);
		gm.UpdateRecord(1, 20);
		gm.UpdateRecord(3, 2);
		gm.UpdateRecord(3, 3);
		gm.UpdateRecord(3, -1);
		Assert.Equal(new[] { 5000, 30, 5 }, new[] { gm.GetRecord(0), gm.GetRecord(1), gm.GetRecord(3) });
	}

	[Fact]
	public void DiveSettingsChooseCarryInDropModeAndStartDepth()
	{
		Game g = new Game();
		g.Gm.SetScore(500);
		g.Run("click Motikomi2");
		Assert.Equal(2, g.Gm.GetMotikomiType());
		Assert.Contains("Motikomi0 checkbox unchecked", g.Show());
		// With a score of 500, an entry of 300 is kept, 50 rises to 100, 9000 falls to 500, and an
		// empty entry shows 100.
		g.Run("type MotikomiInput 300");
		Assert.Equal(300, g.Gm.GetMotikomiMaisuu());
		g.Run("type MotikomiInput 50");
		Assert.Equal(100, g.Gm.GetMotikomiMaisuu());
		g.Run("type MotikomiInput 9000");
		Assert.Equal(500, g.Gm.GetMotikomiMaisuu());
		g.Run("type MotikomiInput");
		Assert.Contains("MotikomiInput input 100", g.Show());
		g.Run("click Motikomi0");
		Assert.Equal(0, g.Gm.GetMotikomiType());

		g.Run("click Renzoku1");
		Assert.Equal(1, g.Gm.GetRenzokuType());
		Assert.Contains("Renzoku0 checkbox unchecked", g.Show());
		g.Run("click Renzoku0");
		Assert.Equal(0, g.Gm.GetRenzokuType());

		g.Gm.SetMaxRank(2);
		// Depth stops at 2 under max rank 2 and at 7 under max rank 9, and down clicks stop at 0.
		g.Run("click DepthUp", "click DepthUp", "click DepthUp");
		Assert.Equal(2, g.Gm.GetKaisisindo());
		g.Gm.SetMaxRank(9);
		for (int i = 0; i < 9; i++) g.Run("click DepthUp");
		Assert.Equal(7, g.Gm.GetKaisisindo());
		for (int i = 0; i < 9; i++) g.Run("click DepthDown");
		Assert.Equal(0, g.Gm.GetKaisisindo());
	}

	[Fact]
	public void TheInfiniteArrowOpensAfterAClearAndSwitchesTheMusic()
	{
		Game g = new Game();
		Assert.Contains("ToInfinite button disabled", g.Show());
		g.Gm.UpdateRecord(0, 5000);
		g.Gm.SetMugensinMaxRank(12);
		// Record 0 and the best infinite rank are set first, and the start scene is reloaded
		// before the arrow is clicked.
		g.Run("load start", "click ToInfinite");
		Assert.Equal(1, g.Gm.GetMugensinFlag());
		string screen = g.Show();
		Assert.Contains("InfiniteBest label 12", screen);
		Assert.Contains("bgm_mugen", screen);
		g.Run("click ToNormal");
		Assert.Equal(0, g.Gm.GetMugensinFlag());
		Assert.Contains("sounds: bgm_title", g.Show());
	}

	[Fact]
	public void CodesPayOnceDeleteResetsAndUnknownCodesChangeNothing()
	{
		Game g = new Game();
		// The code turns a score of 100 into 500100 once; repeating it or entering KAIKO adds
		// nothing more.
		g.Run("type CodeInput ULTRABLUE", "click Code");
		Assert.Equal(500100, g.Gm.GetScore());
		Assert.True(Game.Obj("CodeAccepted").activeSelf);
		Assert.False(Game.Obj("CodeHint").activeSelf);
		g.Run("type CodeInput ULTRABLUE", "click Code", "type CodeInput KAIKO", "click Code");
		Assert.Equal(500100, g.Gm.GetScore());
		g.Gm.SetBuy(3, 1);
		// DELETE restores the score to 100 and clears the purchase of item 3 and password entry 0.
		g.Run("type CodeInput DELETE", "click Code");
		Assert.Equal(new[] { 100, 0, 0 }, new[] { g.Gm.GetScore(), g.Gm.GetBuy(3), g.Gm.GetPassword(0) });
		Assert.Contains("se_46", g.Show());
	}
}
