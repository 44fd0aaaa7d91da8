	/*
	 * On Start, equips one item per listed ID with a random quality and level, adding an
	 * InvEquipment if none exists. IDs that can't be resolved only log a warning. It then removes
	 * itself, so this runs once.
	 */
	using UnityEngine;
	
	/// <summary>
	/// This script equips a bunch of random items.
	/// </summary>
	
	[AddComponentMenu("NGUI/Examples/Equip Items")]
	public class EquipItems : MonoBehaviour
	{
		public int[] itemIDs;
		
		void Start ()
		{
			if (itemIDs != null && itemIDs.Length > 0)
			{
				InvEquipment equip = GetComponent<InvEquipment>();
				if (equip == null) equip = gameObject.AddComponent<InvEquipment>();
				
				for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
				{
					int baseItemID = itemIDs[i];
					InvBaseItem baseItem = InvDatabase.FindByID(baseItemID);
	
					if (baseItem != null)
					{
						InvGameItem item = new InvGameItem(baseItemID, baseItem);
						item.quality = (InvGameItem.Quality)Random.Range(0, 12);
						item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
						equip.Equip(item);
					}
					else Debug.LogWarning( "Can't resolve the item ID of " + baseItemID );
				}
			}
	
			// Removes only this component, even when itemIDs is empty.
			Destroy(this);
		}
	}
