/*
 * Shows the price label whenever an equipment index from 0 to 23 is selected, and hides it
 * otherwise.
 */
using UnityEngine;

public class BuyTargetKakaku : MonoBehaviour {
	private GameManager gm;
	private UISprite uis;
	
	void Start () {
		gm=GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
		uis=this.GetComponent<UISprite>();
	}

	void Update () {
		int num=gm.GetSelectEquip();
		
		if(num>=0 && num<24){
			uis.spriteName="text_kakaku";
		}else{
			uis.spriteName="sprite_invisible";
		}
	}
}
