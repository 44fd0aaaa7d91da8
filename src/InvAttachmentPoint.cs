	/*
	 * Keeps one instance of the slot's prefab as a child of this transform. Attach rebuilds it
	 * only when a different prefab arrives and returns the current child.
	 */
	using UnityEngine;
	
	/// <summary>
	/// This script indicates where a specific item should be attached.
	/// </summary>
	
	[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
	public class InvAttachmentPoint : MonoBehaviour
	{
		public InvBaseItem.Slot slot;
		GameObject mPrefab;
		GameObject mChild;
	
		/// <summary>
		/// This function is called by InvEquipmentVisual to attach a prefab to this bone.
		/// You can override this function to implement equipment attachment in other games,
		/// such as transferring a material that should be applied to the physique geometry.
		/// </summary>
	
		public GameObject Attach (GameObject prefab)
		{
			// The same prefab returns the existing child with no new instance. A null prefab
			// destroys the child and creates nothing.
			if (mPrefab != prefab)
			{
				mPrefab = prefab;
				if (mChild != null) Destroy(mChild);
	
				if (mPrefab != null)
				{
					Transform t = transform;
					mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
					Transform c = mChild.transform;
					c.parent = t;
					// Resetting the local transform makes the child sit exactly at this point,
					// aligned and unscaled relative to it.
					c.localPosition = Vector3.zero;
					c.localRotation = Quaternion.identity;
					c.localScale = Vector3.one;
				}
			}
			return mChild;
		}
	}
