/*
 * Writes the GameManager's mugensin max rank into the label once at Start and never refreshes it.
 */
using UnityEngine;

public class Text_MugensinMaxRank : MonoBehaviour {
	private GameManager gmRef;
	private UILabel labelRef;
	
	// Use this for initialization
	void Start () {
		gmRef=GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
		labelRef=GetComponent<UILabel>();
		labelRef.text=gmRef.GetMugensinMaxRank().ToString();
	}
}
