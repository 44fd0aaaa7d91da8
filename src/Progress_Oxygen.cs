/*
 * Shows oxygen against PlayManager's full value of 10000. At 30% or less the sprite alternates
 * between red and yellow; otherwise it is blue while item 3 is active and green when it is not.
 */
using UnityEngine;

public class Progress_Oxygen : MonoBehaviour
{
	public GameObject refFore;
	PlayManager pm;
	UISprite uisp;
	UISlider uisl;

	void Awake()
	{
		pm = GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		uisp = refFore.GetComponent<UISprite>();
		uisl = GetComponent<UISlider>();
	}

	void Update()
	{
		uisl.sliderValue = pm.GetOxygen() / 10000f;
		if(uisl.sliderValue <= 0.3f)
		{
			// Time.time * 4 changes parity every 0.25 s, which makes the sprite flash.
			int now = (int)(Time.time * 4f);
			if(now % 2 == 0)
				uisp.spriteName = "gage_red_oxygen";
			else
				uisp.spriteName = "gage_yellow_oxygen";
		}
		else
		{
			int mask = pm.GetItemFlag(3);
			if(mask > 0)
				uisp.spriteName = "gage_blue_oxygen";
			else
				uisp.spriteName = "gage_green_oxygen";
		}
	}
}
