/*
 * Shown only when equipment 15 is owned. It trades 50 score for 3000 oxygen, for example 6500 to
 * 9500.
 */
using UnityEngine;

public class Button_Sansokan : MonoBehaviour {
	public GameObject refSprite;
	private PlayManager pm;
	private SEManager seRef;
	
	private UISprite uis;
	private UIButton uib;
	
	private float timeSave;

	void Start () {
		pm=GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		seRef=GameObject.FindWithTag("SEManager").GetComponent<SEManager>();
		uis=refSprite.GetComponent<UISprite>();
		uib=this.GetComponent<UIButton>();
		
		timeSave=-100.0f;
	}

	void Update () {
		if(pm.GetEquip(15) != 0){
			int score=pm.GetScore();
			float oxy=pm.GetOxygen();
			int kFlag=pm.GetKinkyuuFlag();
			// Enabled when score is at least 50, oxygen is above 0 and at most 7000, the kinkyuu
			// flag is clear, and 5 s have passed since the last use. Starting timeSave at -100
			// makes it available at once.
			if(score>=50 && oxy<=7000 && oxy>0 && kFlag==0 && Time.time>=timeSave+5.0f){
				uib.isEnabled=true;
				uis.spriteName="bt_sansokanV_on";
			}else{
				uib.isEnabled=false;
				uis.spriteName="bt_sansokanV_off";
			}
		}else{
			uib.isEnabled=false;
			uis.spriteName="sprite_invisible";
		}
	}
	
	//ボタンがクリックされた時
	void OnClick(){
		int score=pm.GetScore();
		float oxy=pm.GetOxygen();
		// The click repeats only the score and oxygen checks before paying.
		if(score>=50 && oxy<=7000 && oxy>0){
			pm.AddScore(-50);
			pm.SetOxygen(pm.GetOxygen()+3000.0f);
			
			seRef.PlaySE(26);
			
			timeSave=Time.time;
		}
	}
}
