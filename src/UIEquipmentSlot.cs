	/*
	 * Links a UIItemSlot to one InvEquipment slot. Without equipment the slot shows nothing, and
	 * Replace hands the item back unchanged.
	 */
	using UnityEngine;
	
	/// <summary>
	/// This script makes it possible to drag items from one equipment slot to another.
	/// </summary>
	
	[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
	public class UIEquipmentSlot : UIItemSlot
	{
		public InvEquipment equipment;
		public InvBaseItem.Slot slot;
	
		protected override InvGameItem observedItem { get { return equipment != null ? equipment.GetItem(slot) : null; } }
	
		protected override InvGameItem Replace (InvGameItem item) { return equipment != null ? equipment.Replace(slot, item) : item; }
	}
