using UnityEngine;

public class Text_Guidance : MonoBehaviour {
	private UISprite uispt;
	private float timeSave;
	private int showFlag;

	void Awake() {
		uispt=GetComponent<UISprite>();
		uispt.spriteName="sprite_invisible";
		showFlag=0;
	}
	
	void Update() {
		if(showFlag!=0 && Time.time>=timeSave+3f){
			uispt.spriteName="sprite_invisible";
			showFlag=0;
		}
	}
	
	public void SetGuidanceKyougyo(int rank){
		if(rank>=0 && rank<8){
			uispt.spriteName="text_guidance0"+(rank+1).ToString();
			timeSave=Time.time;
			showFlag=1;
		}else{
			uispt.spriteName="sprite_invisible";
			showFlag=0;
		}
	}
}
