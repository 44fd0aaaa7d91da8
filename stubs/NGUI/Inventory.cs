// Replacement of the NGUI 2 example inventory that the scripts call, written from those callers:
// item definitions, databases, equipment, storage and clickable item slots.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Head, Body, Boots }

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Broken, Worn, Plain, Sturdy, Fine, Polished, Superior, Crafted, Masterwork, Enchanted, Epic, Legendary }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem bi)
	{
		this.id = id;
		baseItem = bi;
	}

	public string name { get { return baseItem.name; } }
}

public class InvDatabase : MonoBehaviour
{
	static List<InvDatabase> all = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	// The databases in the scene.
	public static List<InvDatabase> list
	{
		get
		{
			all.RemoveAll(db => db == null);
			return all;
		}
	}

	void Awake() { all.Add(this); }

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] items = new InvGameItem[System.Enum.GetValues(typeof(InvBaseItem.Slot)).Length];

	public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }

	public InvGameItem GetItem(InvBaseItem.Slot slot) { return items[(int)slot]; }

	// Puts the item in the slot, hands its attachment to that slot's attachment points and returns
	// the item that was there. An item of another slot is handed back unchanged.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem prev = items[(int)slot];
		items[(int)slot] = item;
		foreach (InvAttachmentPoint point in GetComponentsInChildren<InvAttachmentPoint>())
			if (point.slot == slot) point.Attach(item != null ? item.baseItem.attachment : null);
		return prev;
	}
}

public class UIItemStorage : MonoBehaviour
{
	List<InvGameItem> items = new List<InvGameItem>();

	public InvGameItem GetItem(int slot) { return slot < items.Count ? items[slot] : null; }

	public InvGameItem Replace(int slot, InvGameItem item)
	{
		while (items.Count <= slot) items.Add(null);
		InvGameItem prev = items[slot];
		items[slot] = item;
		return prev;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	// The item held by the pointer.
	static InvGameItem held;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	// A click swaps the item held by the pointer with the slot's.
	void OnClick() { held = Replace(held); }

	void Update()
	{
		UILabel label = GetComponent<UILabel>();
		InvGameItem item = observedItem;
		if (label != null) label.text = item != null ? item.name : "";
	}
}

public static class NGUITools
{
	// Both ends included.
	public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}
