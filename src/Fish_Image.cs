/*
 * Faces the fish's texture toward its horizontal movement by flipping the texture scale of both
 * materials, and switches to mat_touki while PlayManager item flag 6 is nonzero.
 */
using UnityEngine;

public class Fish_Image : MonoBehaviour {
	public Material mat_normal;
	public Material mat_touki;

	float pre_x;
	PlayManager pmRef;
	int preFlag;

	// Use this for initialization
	void Start () {
		pre_x = transform.position.x;
		preFlag = 0;
		pmRef = GameObject.FindWithTag ("PlayManager").GetComponent<PlayManager>();
	}
	
	// Update is called once per frame
	void Update () {
		int flag = pmRef.GetItemFlag (6);
		if (transform.position.x < pre_x) {
			mat_normal.mainTextureScale = new Vector2 (-1, 1);
			mat_touki.mainTextureScale = new Vector2 (-1, 1);
		} else if (transform.position.x > pre_x) {
			mat_normal.mainTextureScale = new Vector2 (1, 1);
			mat_touki.mainTextureScale = new Vector2 (1, 1);
		}
		// Compares with the previous frame's flag, so the material is only assigned when the flag
		// turns on or off.
		if (preFlag == 0 && flag > 0) {
			renderer.material = mat_touki;
		} else if (preFlag > 0 && flag == 0) {
			renderer.material = mat_normal;
		}
		pre_x = transform.position.x;
		preFlag = flag;
	}
}
