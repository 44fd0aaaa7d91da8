using UnityEngine;

public class Text_Score : MonoBehaviour {
	private PlayManager pm;
	private UILabel label;

	// Use this for initialization
	void Start () {
		pm=GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		label=GetComponent<UILabel>();
		label.text="0";
	}
	
	// Update is called once per frame
	void Update () {
		if(pm.GetScore()<=0){
			label.text="[FF8080]"+pm.GetScore().ToString();
		}else{
			label.text="[FFFFFF]"+pm.GetScore().ToString();
		}
	}
}
