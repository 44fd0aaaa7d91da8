using UnityEngine;

public class AutoStart : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Application.LoadLevel("play");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
