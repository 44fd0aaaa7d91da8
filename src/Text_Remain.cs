using UnityEngine;

public class Text_Remain : MonoBehaviour {
	private PlayManager pm;
	private UILabel label;
	private float time_save;
	
	// Use this for initialization
	void Awake () {
		pm=GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		label=GetComponent<UILabel>();
		time_save=Time.time;
		label.text="0";
	}
	
	// Update is called once per frame
	void Update () {
		float time_present=Time.time;
		if(time_present>=time_save+0.1f){
			time_save=time_present;
			label.text=pm.GetRemain().ToString();
		}
	}
}
