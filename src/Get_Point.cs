/*
 * Collects what falls into it: medals add their value to both score and the got count and are
 * destroyed, and items set their PlayManager item flag to 1. Each frame it also sizes its x scale
 * as a gauge of PlayManager's oxygen, shaking while the gauge shrinks and playing a sound when the
 * target drops.
 */
using UnityEngine;

public class Get_Point : MonoBehaviour {
	PlayManager pm;
	SEManager seRef;
	float preGx;
	Vector3 defPos;

	// Use this for initialization
	void Start () {
		pm = GameObject.FindWithTag ("PlayManager").GetComponent<PlayManager>();
		seRef = GameObject.FindWithTag ("SEManager").GetComponent<SEManager>();
		defPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Oxygen maps to a whole-number width from 6 to 13: with 4500, 13 - 2.5 = 10.5, which
		// truncates to 10, and 7000 or more gives 13.
		float gx = (int)(13 - (7000f - pm.GetOxygen()) * 0.001f);
		Vector3 scale = new Vector3 (transform.localScale.x, 1, 13);
		float shakeDist = 0;
		int shake = 0;
		if (gx > 13) {
			gx = 13;
		} else if (gx < 6) {
			gx = 6;
		}
		// Shrinks slowly at 0.5 per second with shaking, and grows at 1.5 per second without it;
		// both snap to the target instead of overshooting.
		if (transform.localScale.x > gx) {
			scale.x -= 0.5f * Time.deltaTime;
			shake = 1;
			if (scale.x < gx) {
				scale.x = gx;
				shake = 0;
			}
		} else if (transform.localScale.x < gx) {
			scale.x += 1.5f * Time.deltaTime;
			if (scale.x > gx) {
				scale.x = gx;
			}
		} else {
			scale.x = gx;
		}
		transform.localScale = scale;
		// Because gx is whole, any drop in the target of at least 1 plays sound 23 once.
		if (gx <= preGx - 0.5f) {
			seRef.PlaySE(23);
		}
		preGx = gx;
		// The shake amplitude peaks when the width is 0.5 above the target. With target 10 and
		// width 10.8 it is 0.5 - 0.3 = 0.2, which gives an x offset of up to 0.06.
		if (shake == 1) {
			if (scale.x >= gx + 0.5f) {
				shakeDist = 0.5f - (scale.x - (gx + 0.5f));
			} else {
				shakeDist = 0.5f - (gx + 0.5f - (scale.x));
			}
			transform.position = new Vector3 (defPos.x + Mathf.Sin (Time.time * 50) * shakeDist * 0.3f, defPos.y, defPos.z);
		} else {
			transform.position = defPos;
		}
	}

	/// <summary>
	/// Medal values 1, 5, 25, 125 and 1000 match the hit_rate values used by Fish. An object with
	/// any other name is left in place.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == ("Medal S Prefab(Clone)")) {
			pm.AddScore(1);
			pm.SetGot (pm.GetGot () + 1);
			seRef.PlaySE(17);
			Destroy(other.gameObject);
		} else if (other.gameObject.name == ("Medal G Prefab(Clone)")) {
			pm.AddScore(5);
			pm.SetGot (pm.GetGot () + 5);
			seRef.PlaySE(18);
			Destroy(other.gameObject);
		} else if (other.gameObject.name == ("Medal P Prefab(Clone)")) {
			pm.AddScore(25);
			pm.SetGot (pm.GetGot () + 25);
			seRef.PlaySE(19);
			Destroy(other.gameObject);
		} else if (other.gameObject.name == ("Medal R Prefab(Clone)")) {
			pm.AddScore(125);
			pm.SetGot (pm.GetGot () + 125);
			seRef.PlaySE(20);
			Destroy(other.gameObject);
		} else if (other.gameObject.name == ("Medal B Prefab(Clone)")) {
			pm.AddScore(1000);
			pm.SetGot (pm.GetGot () + 1000);
			seRef.PlaySE(45);
			Destroy(other.gameObject);
		} else if (other.gameObject.name == ("Item0(Clone)")) {
			pm.SetItemFlag(0,1);
			seRef.PlaySE(40);
			Destroy(other.gameObject);
		} else if (other.gameObject.name == ("Item1(Clone)")) {
			pm.SetItemFlag(1,1);
			seRef.PlaySE(40);
			Destroy(other.gameObject);
		} else if (other.gameObject.name == ("Item2(Clone)")) {
			pm.SetItemFlag(2,1);
			seRef.PlaySE(40);
			Destroy(other.gameObject);
		} else if (other.gameObject.name == ("Item3(Clone)")) {
			pm.SetItemFlag(3,1);
			seRef.PlaySE(40);
			Destroy(other.gameObject);
		} else if (other.gameObject.name == ("Item4(Clone)")) {
			pm.SetItemFlag(4,1);
			seRef.PlaySE(40);
			Destroy(other.gameObject);
		} else if (other.gameObject.name == ("Item5(Clone)")) {
			pm.SetItemFlag(5,1);
			seRef.PlaySE(40);
			Destroy(other.gameObject);
		} else if (other.gameObject.name == ("Item6(Clone)")) {
			pm.SetItemFlag(6,1);
			seRef.PlaySE(40);
			Destroy(other.gameObject);
		} else if (other.gameObject.name == ("Item7(Clone)")) {
			pm.SetItemFlag(7,1);
			seRef.PlaySE(40);
			Destroy(other.gameObject);
		}
	}
}
