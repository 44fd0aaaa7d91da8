using UnityEngine;

public class Text_Kaisoumei : MonoBehaviour {
	private PlayManager pm;
	private UISprite uispt;
	private int mugensinFlag;

	// Use this for initialization
	void Awake() {
		pm=GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		uispt=GetComponent<UISprite>();
		mugensinFlag=pm.GetMugensinFlag();
		if(mugensinFlag!=0){
			uispt.spriteName="sprite_invisible";
		}
	}
	
	// Update is called once per frame
	void Update() {
		if(mugensinFlag==0){
			int op=pm.GetRank();
			if(op==0){
				uispt.spriteName="text_kaisoumei01";
			}else if(op==1){
				uispt.spriteName="text_kaisoumei02";
			}else if(op==2){
				uispt.spriteName="text_kaisoumei03";
			}else if(op==3){
				uispt.spriteName="text_kaisoumei04";
			}else if(op==4){
				uispt.spriteName="text_kaisoumei05";
			}else if(op==5){
				uispt.spriteName="text_kaisoumei06";
			}else if(op==6){
				uispt.spriteName="text_kaisoumei07";
			}else if(op==7){
				uispt.spriteName="text_kaisoumei08";
			}else{
				uispt.spriteName="sprite_invisible";
			}
		}
	}
}
