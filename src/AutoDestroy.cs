/*
 * Destroys its own game object once destTime seconds have passed since Start recorded the time.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour {
	
	public float destTime;
	private float timeSave;
	
	void Start () {
		timeSave = Time.time;
	}
	
	void Update () {
		if (Time.time >= timeSave + destTime) {
			Destroy(this.gameObject);
		}
	}
}
