/*
 * Mirrors kyuuPower as a fraction of its maximum. The fill is green while charging, and red when
 * full or while kyuuFlag is set.
 */
using UnityEngine;

public class Progress_Kyuu : MonoBehaviour
{
	public GameObject refFore;
	UISprite uisp;
	PlayManager pm;
	UISlider uisl;

	void Start()
	{
		uisp = refFore.GetComponent<UISprite>();
		pm = GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		uisl = GetComponent<UISlider>();
	}

	void Update()
	{	//発動中か　増加中か減少中か
		int flag = pm.GetKyuuFlag();
		float power = pm.GetKyuuPower();
		float powerMax = pm.GetKyuuPowerMax();
		if(flag == 0 && power < powerMax)	//必要なキー入力をしていない
		{
			uisp.spriteName = "gage_kyuu_fill_green";
		}
		else	//必要なキー入力をしている
		{
			uisp.spriteName = "gage_kyuu_fill_red";
		}
		uisl.sliderValue = power / powerMax;
	}
}
