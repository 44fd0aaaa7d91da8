/*
 * Shows the buy button only while a valid, unbought item is selected, and enables it when the
 * score covers the price. A click deducts the price and marks the item bought and equipped.
 */
using UnityEngine;

public class Equip_Buy : MonoBehaviour {
	
	public GameObject refSprite;
	
	private GameManager gm;
	private SEManager seRef;
	private UISprite uis;
	private UIButton uib;

	void Start () {
		gm = GameObject.FindWithTag("GameManager").GetComponent< GameManager >();
		seRef = GameObject.FindWithTag("SEManager").GetComponent< SEManager >();
		uis = refSprite.GetComponent< UISprite >();
		uib = gameObject.GetComponent< UIButton >();
	}

	void Update () {
		int selectEquip = gm.GetSelectEquip();
		
		// An index outside 0 to 23, or an item that is already bought, hides and disables the
		// button.
		if ((selectEquip >= 0) && (selectEquip < 24) && (gm.GetBuy(selectEquip) == 0)){
			int price = gm.GetPrice(selectEquip);
			if (price > gm.GetScore()){
				uib.isEnabled = false;
				uis.spriteName = "bt_buy_off";
			}
			else{
				uib.isEnabled = true;
				uis.spriteName = "bt_buy_on";
			}			
		}
		else{
			uib.isEnabled = false;
			uis.spriteName = "sprite_invisible";
		}
	}
	
	void OnClick(){
		int selectEquip = gm.GetSelectEquip();
		
		if ((selectEquip >= 0) && (selectEquip < 24) && (gm.GetBuy(selectEquip) == 0)){
			int price = gm.GetPrice(selectEquip);
			// The price is checked again at click time. For example, a score of 100 and a price of
			// 60 leave 40.
			if (price <= gm.GetScore()){
				seRef.PlaySE(4); // SE_Trans
				gm.SetScore(gm.GetScore() - price);
				gm.SetBuy(selectEquip, 1);
				gm.SetEquip(selectEquip, 1);
			}
		}
	}
}
