/*
 * At Start, enables the button and shows an arrow sprite only when the recorded score is above 0
 * and below 360000; otherwise it disables the button and hides the sprite.
 */
using UnityEngine;

public class ToMugensinButton : MonoBehaviour {
	public GameObject spriteObj;
	private GameManager gmRef;
	private UIButton uibRef;
	private UISprite uisRef;
	
	// Use this for initialization
	void Start () {
		gmRef=GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
		uisRef=spriteObj.GetComponent<UISprite>();
		uibRef=GetComponent<UIButton>();
		int score=gmRef.GetRecord((int)GameManager.RECORDKIND.SCORE);
		if(score>0 && score<360000){
			uibRef.isEnabled=true;
			uisRef.spriteName="bt_arrow_r";
		}else{
			uibRef.isEnabled=false;
			uisRef.spriteName="sprite_invisible";
		}
	}
}
