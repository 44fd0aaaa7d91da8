/*
 * Starts the title music, track 0, when the scene loads.
 */
using UnityEngine;

public class BgmTitle : MonoBehaviour {
	private BGMManager bgm;
	
	void Start () {
		bgm=GameObject.FindWithTag("BGMManager").GetComponent<BGMManager>();
		
		bgm.PlayBGM(0);
	}

	void Update () {
	}
}
