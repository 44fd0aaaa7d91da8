using UnityEngine;

public class Text_Score_Title : MonoBehaviour {
	private GameManager gm;
	private UILabel label;

	// Use this for initialization
	void Start () {
		gm=GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
		label=GetComponent<UILabel>();
		label.text="0";
	}
	
	// Update is called once per frame
	void Update () {
		if(gm.GetScore()<=0){
			label.text="[FF8080]"+gm.GetScore().ToString();
		}else{
			label.text="[FFFFFF]"+gm.GetScore().ToString();
		}
	}
}
