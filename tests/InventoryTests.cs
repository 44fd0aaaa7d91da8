/*
 * Drives the inventory scene with text commands and checks component state and the Show text dump:
 * the starting attachments and viewport, a random equip, a swap with storage and a drop the head
 * slot refuses.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InventoryTests
{
	[Fact]
	public void TheInventorySceneEquipsSwapsAndLaysOutItsViewport()
	{
		Game g = new Game();
		g.Run("load inventory");
		Assert.Null(Game.Obj("Character").GetComponent<EquipItems>());
		string screen = g.Show();
		Assert.Contains("WeaponPoint attachment SwordModel(Clone)", screen);
		Assert.Contains("ShieldPoint attachment ShieldModel(Clone)", screen);
		Assert.Contains("ViewCamera camera (x:0.4, y:0.4, width:0.2, height:0.2)", screen);
		Assert.Contains("Tiled sprite tile (Tiled)", screen);

		InvEquipment equipment = Game.Obj("Character").GetComponent<InvEquipment>();
		InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Head, InvBaseItem.Slot.Boots };
		InvGameItem[] before = slots.Select(equipment.GetItem).ToArray();
		g.Run("click RandomItem");
		// Exactly one of the four watched slots ends up holding an item that was absent from the
		// earlier snapshot.
		Assert.Single(slots.Select(equipment.GetItem), i => i != null && !before.Contains(i));

		g.Run("click WeaponSlot", "click Storage0");
		screen = g.Show();
		Assert.Contains("Storage0 label Sword", screen);
		Assert.Contains("WeaponPoint attachment none", screen);
		g.Run("click Storage0", "click WeaponSlot");
		Assert.Contains("WeaponPoint attachment SwordModel(Clone)", g.Show());

		// The head slot refuses the sword, and the weapon point stays empty until the weapon slot
		// is clicked again.
		g.Run("click WeaponSlot", "click HeadSlot");
		screen = g.Show();
		Assert.DoesNotContain("HeadSlot label Sword", screen);
		Assert.Contains("WeaponPoint attachment none", screen);
		g.Run("click WeaponSlot");
		Assert.Contains("WeaponPoint attachment SwordModel(Clone)", g.Show());
	}
}
