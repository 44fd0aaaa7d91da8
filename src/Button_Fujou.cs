/*
 * Drives the fujou toggle button. It is enabled only when neither the kinkyuu nor the ending flag
 * is set, and its sprite shows whether fujou is on. A click flips the PlayManager flag.
 */
using UnityEngine;

public class Button_Fujou : MonoBehaviour {
	public GameObject refSprite;
	private PlayManager pm;
	private SEManager seRef;
	
	private UISprite uis;
	private UIButton uib;
	private int kinkyuuFlag;
	private int fujouFlag;
	private int endingFlag;
	
	private float soundTime;

	void Start () {
		pm=GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		seRef=GameObject.FindWithTag("SEManager").GetComponent<SEManager>();
		uis=refSprite.GetComponent<UISprite>();
		uib=this.GetComponent<UIButton>();
		
		kinkyuuFlag=pm.GetKinkyuuFlag();
		fujouFlag=pm.GetFujouFlag();
		
		soundTime=0.0f;
	}

	void Update () {
		kinkyuuFlag=pm.GetKinkyuuFlag();
		fujouFlag=pm.GetFujouFlag();
		endingFlag=pm.GetEndingFlag();
		
		if(kinkyuuFlag==0 && endingFlag==0){
			uib.isEnabled=true;
			if(fujouFlag==0){
				uis.spriteName="bt_fujou_on";
			}else{
				uis.spriteName="bt_chuushi_on";
			}
		}else{
			uib.isEnabled=false;
			uis.spriteName="bt_fujou_off";
		}
		
		// While either flag is set, sound 16 repeats every 2.2 s. The countdown pauses while both
		// are clear.
		if(kinkyuuFlag!=0 || fujouFlag!=0){
			soundTime-=Time.deltaTime;
			if(soundTime<=0){
				seRef.PlaySE(16);
				soundTime=2.2f;
			}
		}
	}
	
	//ボタンがクリックされた時
	void OnClick(){
		if(pm.GetFujouFlag()==0){
			pm.SetFujouFlag(1);
			// Zeroing the countdown makes the alert sound on the next frame instead of after the
			// leftover delay.
			soundTime=0.0f;
			
		}else{
			pm.SetFujouFlag(0);
		}
	}
}
