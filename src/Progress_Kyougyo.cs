/*
 * Drives the creature gauge. Before emergence, a green fill shows got as a fraction of the start
 * threshold. Once emerged, a red fill shows the remaining HP over the maximum.
 */
using UnityEngine;

public class Progress_Kyougyo : MonoBehaviour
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
	{
		if(pm.GetEmergeFlag() == 0)		//出現前
		{
			int emergeStart = pm.GetEmergeStart();
			uisp.spriteName = "gage_green_kyougyo";
			// A threshold or maximum of zero or less shows an empty gauge instead of dividing by
			// zero.
			if(emergeStart <= 0)
				uisl.sliderValue = 0f;
			else
				uisl.sliderValue = (float)pm.GetGot() / (float)emergeStart;
		}
		else							//出現中
		{
			int maxHP = pm.GetKyougyoMaxHP();
			uisp.spriteName = "gage_red_kyougyo";
			if(maxHP <= 0)
				uisl.sliderValue = 0f;
			else
				uisl.sliderValue = (float)pm.GetKyougyoNowHP() / (float)maxHP;
		}
	}
}
