/*
 * Shows the kyuu button as active while the kyuu flag is set. Otherwise it is enabled only once
 * kyuu power has reached its maximum.
 */
using UnityEngine;

public class Button_Kyuu : MonoBehaviour {
	public GameObject refSprite;
	private PlayManager pm;
	private SEManager seRef;
	
	private UISprite uis;
	private UIButton uib;

	void Start () {
		pm=GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		seRef=GameObject.FindWithTag("SEManager").GetComponent<SEManager>();
		uis=refSprite.GetComponent<UISprite>();
		uib=this.GetComponent<UIButton>();
	}
		
	void Update () {
		int kyuuFlag=pm.GetKyuuFlag();
		float kyuuPower=pm.GetKyuuPower();
		float kPowMax=pm.GetKyuuPowerMax();
		
		if(kyuuFlag==0){
			if(kyuuPower<kPowMax){
				uib.isEnabled=false;
				uis.spriteName="bt_kyuu_off";
			}else{
				uib.isEnabled=true;
				uis.spriteName="bt_kyuu_on";
			}
		}else{
			uib.isEnabled=false;
			uis.spriteName="bt_kyuu_act";
		}
	}
	
	//ボタンがクリックされた時
	void OnClick(){
		pm.SetKyuuFlag(1);
		seRef.PlaySE(22);
	}
}
