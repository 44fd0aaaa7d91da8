/*
 * Shows the sprite for the equipment chosen in GameManager by adding "_on" to its base name.
 */
using UnityEngine;

public class BuyTarget : MonoBehaviour {
	private GameManager gm;
	private UISprite uis;
	private string[] spName={
		"bt_1soku", "bt_2soku", "bt_3soku", "bt_4soku", "bt_5soku", "bt_6soku",
		"bt_1mai", "bt_2mai", "bt_3mai", "bt_5mai", "bt_7mai", "bt_10mai",
		"bt_gensai1", "bt_gensai2", "bt_gensai3",
		"bt_sansokan",
		"bt_kousokusou", "bt_nidansou", "bt_bougyoheki", "bt_taiatu", "bt_ginnu",
		"bt_gyogun", "bt_touki",
		"bt_saigo"
	};
	
	void Start () {
		gm=GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
		uis=this.GetComponent<UISprite>();
	}

	void Update () {
		int num=gm.GetSelectEquip();
		
		// spName has 24 entries, so this range matches the table; any other value hides the
		// sprite.
		if(num>=0 && num<24){
			uis.spriteName=spName[num]+"_on";
		}else{
			uis.spriteName="sprite_invisible";
		}
	}
}
