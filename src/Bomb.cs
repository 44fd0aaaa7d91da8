/*
 * Plays sound effect 39 once when the object starts.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {
	private SEManager seRef;

	void Start () {
		seRef=GameObject.FindWithTag("SEManager").GetComponent<SEManager>();
		
		seRef.PlaySE(39);
	}

	void Update () {
	}
}
