/*
 * Picks a rank-dependent text sprite from the PlayManager every frame, unless the mugensin flag
 * was set at wake, in which case the sprite is hidden once and left unchanged.
 */
using UnityEngine;

public class Text_Kaisoumei : MonoBehaviour {
	private PlayManager pm;
	private UISprite uispt;
	private int mugensinFlag;

	// Use this for initialization
	void Awake() {
		pm=GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		uispt=GetComponent<UISprite>();
		// The flag is read only here, so later changes to it never reach Update.
		mugensinFlag=pm.GetMugensinFlag();
		if(mugensinFlag!=0){
			uispt.spriteName="sprite_invisible";
		}
	}
	
	// Update is called once per frame
	void Update() {
		if(mugensinFlag==0){
			int rank=pm.GetRank();
			if(rank==0){
				uispt.spriteName="text_kaisoumei01";
			}else if(rank==1){
				uispt.spriteName="text_kaisoumei02";
			}else if(rank==2){
				uispt.spriteName="text_kaisoumei03";
			}else if(rank==3){
				uispt.spriteName="text_kaisoumei04";
			}else if(rank==4){
				uispt.spriteName="text_kaisoumei05";
			}else if(rank==5){
				uispt.spriteName="text_kaisoumei06";
			}else if(rank==6){
				uispt.spriteName="text_kaisoumei07";
			}else if(rank==7){
				uispt.spriteName="text_kaisoumei08";
			}else{
				uispt.spriteName="sprite_invisible";
			}
		}
	}
}
