/*
 * On click, shows refOn, hides refOff and passes f_or_m to GameManager.SetMugensinFlag, which also
 * changes the BGM.
 */
using UnityEngine;

public class Futuu_Mugen : MonoBehaviour {
	public GameObject refOff;
	public GameObject refOn;
	public int f_or_m;
	GameManager gmRef;
	
	// Use this for initialization
	void Start () {
		gmRef = GameObject.FindWithTag ("GameManager").GetComponent<GameManager>();
	}

    void OnClick(){
		refOn.SetActive (true);
		refOff.SetActive (false);
		gmRef.SetMugensinFlag (f_or_m);
    }
}
