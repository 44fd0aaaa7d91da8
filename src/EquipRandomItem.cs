	/*
	 * On click, equips a random entry from the first database's item list with a random quality
	 * and level. It does nothing without an equipment target or with an empty list.
	 */
	using UnityEngine;
	
	/// <summary>
	/// Simple script that adds a new item to the equipment belt when clicked.
	/// </summary>
	
	[AddComponentMenu("NGUI/Examples/Equip Random Item")]
	public class EquipRandomItem : MonoBehaviour
	{
		public InvEquipment equipment;
	
		void OnClick ()
		{
			if (equipment == null) return;
			System.Collections.Generic.List<InvBaseItem> items = InvDatabase.list[0].items;
			if (items.Count == 0) return;
	
			int index = Random.Range(0, items.Count);
			InvBaseItem baseItem = items[index];
			// The list index is passed as the item's ID.
			InvGameItem item = new InvGameItem(index, baseItem);
			item.quality = (InvGameItem.Quality)Random.Range(0, 12);
			item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
			equipment.Equip(item);
		}
	}
