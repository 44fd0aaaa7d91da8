/*
 * Dives with the Game harness and checks one item's pickup, timed effect and gauge, then how
 * gauges are ordered by time left.
 */
using UnityEngine;
using Xunit;

public class ItemTests
{
	[Fact]
	public void AnEquippedItemAppearsThePocketCollectsItAndItsEffectRunsOut()
	{
		Game g = new Game();
		g.Gm.SetEquip(16, 1);
		g.Dive();
		Assert.True(g.WaitFor(() => Game.Count("Item0(Clone)") > 0, 30));
		g.Run("hit Pocket Item0");
		Assert.Equal(1, g.Pm.GetItemFlag(0));
		Assert.Contains("se_40", Engine.sounds);
		// After 15 seconds the gauge sits near half; after 31 seconds in total the flag and the
		// gauge are back to zero.
		g.Wait(15);
		Assert.InRange(Game.Get<UISlider>("ItemGage0").sliderValue, 0.45f, 0.55f);
		Assert.Contains("ItemIcon0 sprite item_texture_0_1", g.Show());
		g.Wait(16);
		Assert.Equal(0, g.Pm.GetItemFlag(0));
		Assert.Equal(0f, Game.Get<UISlider>("ItemGage0").sliderValue);
		Assert.Contains("se_41", Engine.sounds);
	}

	[Fact]
	public void ItemGaugesLineUpByTimeLeft()
	{
		Game g = new Game().Dive();
		g.Pm.SetItemFlag(2, 1);
		g.Wait(1);
		g.Pm.SetItemFlag(7, 1);
		g.Pm.SetItemFlag(5, 1);
		g.Wait(0.1f);
		// Item 2 was set a second earlier, so it has least time left and ranks first; item 5 ranks
		// above item 7 although both were set together.
		Assert.Equal(new[] { 1, 2, 3 }, new[] { g.Pm.GetItemTimeRank(2), g.Pm.GetItemTimeRank(5), g.Pm.GetItemTimeRank(7) });
		Assert.Equal(100f, Game.Get<UIAnchor>("ItemGage5").pixelOffset.x);
	}
}
