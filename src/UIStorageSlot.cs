	/*
	 * Links a UIItemSlot to index slot of a UIItemStorage, read through observedItem and swapped
	 * through Replace. Without storage the slot shows nothing and Replace returns the given item.
	 */
	using UnityEngine;
	
	/// <summary>
	/// This script makes it possible to drag items from one storage slot to another. It's possible to assign one
	/// equipment and one storage component to this script. Just make sure to remember to set the None (Item Slot) panel's
	/// script, if you are using one.
	/// </summary>
	
	[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
	public class UIStorageSlot : UIItemSlot
	{
		public UIItemStorage storage;
		public int slot = 0;
	
		protected override InvGameItem observedItem { get { return storage != null ? storage.GetItem(slot) : null; } }
	
		protected override InvGameItem Replace (InvGameItem item) { return storage != null ? storage.Replace(slot, item) : item; }
	}
