/*
 * Lays out rows of medal prefabs once at scene start and then destroys its own GameObject so the
 * layout is never repeated. Each upper row holds one fewer medal and is shifted half a unit, so
 * every medal rests over a gap in the row below; 97 medals are placed in all.
 */
using UnityEngine;

	public class Default_Medal : MonoBehaviour {
	
	public Transform MedalPrefab;
		private float zPos = 3.0f;
		private float height = 0.2f;
	
	void Start () {
		Vector3 pos;
			// All three angles are zero, so this product is the identity rotation and every medal
			// spawns unrotated.
			Quaternion qua  = Quaternion.AngleAxis(angle:0, axis:Vector3.forward) *
							  Quaternion.AngleAxis(angle:0, axis:Vector3.up)      *
							  Quaternion.AngleAxis(angle:0, axis:Vector3.right);
			
			for (int ix = 0; ix < 13; ix++)
			{
				pos = new Vector3(-6 + ix, -4, zPos);
					Instantiate(original:MedalPrefab, position:pos, rotation:qua);
			}
			
			for (int ix = 0; ix < 12; ix++)
			{
				// Example: ix 0 gives x -5.5, midway between the medals at -6 and -5 in the row
				// below, and 0.2 higher.
				pos = new Vector3(-5.5f + ix,  -4 + height * 1, zPos);
					Instantiate(original:MedalPrefab, position:pos, rotation:qua);
			}
			
			for (int ix = 0; ix < 11; ix++)
			{
				pos = new Vector3(-5.0f + ix,  -4 + height * 2, zPos);
					Instantiate(original:MedalPrefab, position:pos, rotation:qua);
			}

			for (int ix = 0; ix < 13; ix++)
			{
				pos = new Vector3(-6 + ix, -5, 0.65f);
					Instantiate(original:MedalPrefab, position:pos, rotation:qua);
			}
			
			for (int ix = 0; ix < 13; ix++)
			{
				pos = new Vector3(-6 + ix, -5, -0.35f);
					Instantiate(original:MedalPrefab, position:pos, rotation:qua);
			}
			
			for (int ix = 0; ix < 12; ix++)
			{
				pos = new Vector3(-5.5f + ix, -5 + (height * 1), 0.65f);
					Instantiate(original:MedalPrefab, position:pos, rotation:qua);
			}
			
			for (int ix = 0; ix < 12; ix++)
			{
				pos = new Vector3(-5.5f + ix, -5 + (height * 1), -0.35f);
					Instantiate(original:MedalPrefab, position:pos, rotation:qua);
			}

			for (int ix = 0; ix < 11; ix++)
			{
				// This third layer sits at z 0.15, midway between the two lower layers at 0.65 and
				// -0.35.
				pos = new Vector3(-5.0f + ix,  -5 + (height * 2), 0.15f);
					Instantiate(original:MedalPrefab, position:pos, rotation:qua);
			}

		Destroy(obj:gameObject);	
	}
}
