using UnityEngine;

public class Text_MugenSindo : MonoBehaviour {
	private PlayManager pmRef;
	private UILabel labelRef;
	
	// Use this for initialization
	void Start () {
		pmRef=GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		labelRef=GetComponent<UILabel>();
		if(pmRef.GetMugensinFlag()==0){
			labelRef.text="";
			gameObject.SetActive(false);
		}else{
			labelRef.text="0";
		}
	}
	
	// Update is called once per frame
	void Update () {
		labelRef.text=pmRef.GetMugensinRank().ToString();
	}
}
