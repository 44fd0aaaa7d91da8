/*
 * Drives the HUD gauge for item itemNumber. While the item is active with time left, the slider
 * shows remaining time over maximum time. The icon sprite is picked by item number and flag, and
 * the anchor shifts right with the time rank. A sound plays on the frame the time runs out.
 */
using UnityEngine;

public class ItemGage : MonoBehaviour{
	
	public int itemNumber;
	public GameObject objSprite;
	
	private PlayManager pm;
	private SEManager seRef;
	private UISprite refSprite;	
	private UISlider uisl;
	private UIAnchor uiac;
	private UISprite spRef;
	private float preTime;
	
	void Start () {
		pm = GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		seRef = GameObject.FindWithTag("SEManager").GetComponent<SEManager>();
		refSprite = objSprite.GetComponent<UISprite>();
		uisl = GetComponent<UISlider>();
		uiac = GetComponent<UIAnchor>();
		uisl.sliderValue = 0f;
		uiac.pixelOffset.x = 60f;
		// Seeding with the current time keeps a gauge that starts at zero from playing the expiry
		// sound on its first frame.
		preTime = pm.GetItemTime(itemNumber);
	}
	
	
	void Update () {
		float time = pm.GetItemTime(itemNumber);
		int flag = pm.GetItemFlag(itemNumber);
		if(flag > 0 && time > 0){
			int timeRank = pm.GetItemTimeRank(itemNumber);
			// For example, item 2 with flag 1 uses "item_texture_2_1".
			refSprite.spriteName = "item_texture_" + (itemNumber).ToString() + "_" + (flag).ToString();
			uisl.sliderValue = time/pm.GetItemMaxTime(itemNumber);
			// Rank 1 keeps the 60-pixel offset and each further rank adds 40, so rank 3 gives 140.
			uiac.pixelOffset.x = 60 + (timeRank-1)*40;
		}else{
			uisl.sliderValue = 0f;
			uiac.pixelOffset.x = 60f;
		}
		
		// Fires only on the change from positive to non-positive time, so the sound plays once per
		// expiry.
		if(preTime > 0f && time <= 0f){
			seRef.PlaySE(41);
		}
		
		preTime = time;
	}
}
