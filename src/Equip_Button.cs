/*
 * Each frame, reads this item's bought and equipped flags from the shared GameManager and shows a
 * locked, off or on sprite. A click selects the item and, if it is owned, equips it or toggles it.
 */
using UnityEngine;

public class Equip_Button : MonoBehaviour {

	public int bt_number;
	public string bt_name;
	public GameObject refSprite;
	
	private GameManager gm;
	private SEManager seRef;
	private UISprite uis;
	private UIButton uib;
	private int buyFlag;
	private int equipFlag;
	private int condition;
	private int enabledFlag;
	
	void Start () {
		gm = GameObject.FindWithTag("GameManager").GetComponent< GameManager >();
		seRef = GameObject.FindWithTag("SEManager").GetComponent< SEManager >();
		uis = refSprite.GetComponent< UISprite >();
		uib = gameObject.GetComponent< UIButton >();
		condition = gm.GetCondition(bt_number);
	}

	void Update () {
		buyFlag = gm.GetBuy(bt_number);
		equipFlag = gm.GetEquip(bt_number);
		
		// Condition -1 means no requirement, 0 to 23 names an item that must be bought first, and
		// any other value requires every lower-numbered item to be bought.
		if (condition == -1)
		{
			enabledFlag = 1;
		}
		else if(condition >= 0 && condition < 24)
		{
			if (gm.GetBuy(condition) != 0)
			{
				enabledFlag = 1;
			}
		}
		else{
			enabledFlag = 1;
			for(int i = 0; i < bt_number; i++)
			{
				if(gm.GetBuy(i) == 0)
				{
					enabledFlag = 0;
					// Setting i to bt_number ends the loop at the first unbought item. For
					// example, bt_number 3 with item 1 unbought stops after checking item 1.
					i = bt_number;
				}
			}
		}
		
		if (enabledFlag == 0)
		{
			uib.isEnabled = false;
			uis.spriteName = "bt_secret";
		}
		else{
			uib.isEnabled = true;
			if (gm.GetEquip(bt_number) == 0)
			{
				uis.spriteName = bt_name + "_off";
			}
			else{
				uis.spriteName = bt_name + "_on";
			}	
		}
	}

	void OnClick(){
		gm.SetSelectEquip(bt_number);
		
		// buyFlag holds the value read in the last Update.
		if (buyFlag == 1){
			// Items numbered below 15 can only be equipped here; items 15 and up flip between on
			// and off.
			if (bt_number < 15)
			{
				equipFlag = 1; // equip-able items 
			}
			else{
				if (equipFlag == 0){
					equipFlag = 1;
				}
				else{
					equipFlag = 0;
				}
			}
			gm.SetEquip(bt_number, equipFlag);
		}
		seRef.PlaySE(15); // SE_Click
	}
}
