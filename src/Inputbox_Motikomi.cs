/*
 * Keeps a text field and the game manager's stored count in step. Whenever the field is not
 * focused, the value is clamped between 100 and the current score, and it is written back every
 * frame.
 */
using UnityEngine;

public class Inputbox_Motikomi : MonoBehaviour {
	
	private GameManager gmRef;
	private UIInput inputRef;
	private int maisuu;

	void Start () {
		gmRef = GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
		inputRef = gameObject.GetComponent<UIInput>();
		
		// The cap by score only runs when the value is at least 100, so a score under 100 still
		// starts the field at 100.
		maisuu = gmRef.GetMotikomiMaisuu();
		if(maisuu < 100){
			maisuu = 100;
		}else if(maisuu > gmRef.GetScore()){
			maisuu = gmRef.GetScore();
		}
		inputRef.text = maisuu.ToString();
	}
	
	
	void Update () {
		if(inputRef.text != string.Empty){
			maisuu = int.Parse(inputRef.text);
		}else{
			maisuu = 0;
		}
		
		// While focused, typed text passes through unclamped, so a partial entry such as "5" is
		// not overwritten mid-edit. The cap runs after the floor, so a score below 100 ends up as
		// the value.
		if(!inputRef.selected){
			if(maisuu < 100){
				maisuu = 100;
			}
			if(maisuu > gmRef.GetScore()){
				maisuu = gmRef.GetScore();
			}
			inputRef.text = maisuu.ToString();	
		}
		
		gmRef.SetMotikomiMaisuu(maisuu);
	}
}
