/*
 * Checks the text typed into an NGUI input field against fixed codes when clicked. DELETE resets
 * saved data every time it is entered. Each other code adds its score bonus only while its
 * GameManager password slot is 0, then sets that slot to 1 so it pays out once. An accepted code
 * clears the field, plays a sound and swaps refOn for refOff; an unknown or used code changes
 * nothing.
 */
using UnityEngine;

public class DeleteSaveData : MonoBehaviour {
	
	public GameObject inputObj;	
	public GameObject refOff;
	public GameObject refOn;
			 UIInput inputRef;
	GameManager gmRef;
	SEManager seRef;
	
	void Start () {
		// Both lookups need objects with these tags in the scene, or GetComponent is called on
		// null.
		gmRef = GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
		seRef = GameObject.FindWithTag("SEManager").GetComponent<SEManager>();
		
		inputRef = inputObj.GetComponent<UIInput>();
	}
	
	void OnClick () {

		// The comparison is exact and case-sensitive, so "delete" or trailing spaces match
		// nothing.
		if(inputRef.text == "DELETE"){
			inputRef.text = string.Empty;			
			gmRef.SaveDataInitialize_Public();
			seRef.PlaySE(46);
			refOn.SetActive(true);
			refOff.SetActive(false);
		}
		else if(inputRef.text == "ULTRABLUE"){
			// Example: entering ULTRABLUE twice adds 500000 only the first time; the second entry
			// leaves the text in the field.
			if(gmRef.GetPassword(0) == 0){
				gmRef.SetPassword(0, 1);
				inputRef.text = string.Empty;
				gmRef.SetScore(gmRef.GetScore() + 500000);
				seRef.PlaySE(45);
				refOn.SetActive(true);
				refOff.SetActive(false);
			}
		}
		else if(inputRef.text == "TRIESTE"){
			if(gmRef.GetPassword(1) == 0){
				gmRef.SetPassword(1, 1);
				inputRef.text = string.Empty;
				gmRef.SetScore(gmRef.GetScore() + 2000);
				seRef.PlaySE(45);
				refOn.SetActive(true);
				refOff.SetActive(false);
			}
		}
		else if(inputRef.text == "KAIKOU"){
			if(gmRef.GetPassword(2) == 0){
				gmRef.SetPassword(2, 1);
				inputRef.text = string.Empty;
				gmRef.SetScore(gmRef.GetScore() + 8000);
				seRef.PlaySE(45);
				refOn.SetActive(true);
				refOff.SetActive(false);
			}
		}
		else if(inputRef.text == "ABISMO"){
			if(gmRef.GetPassword(3) == 0){
				gmRef.SetPassword(3, 1);
				inputRef.text = string.Empty;
				gmRef.SetScore(gmRef.GetScore() + 30000);
				seRef.PlaySE(45);
				refOn.SetActive(true);
				refOff.SetActive(false);
			}
		}
		else if(inputRef.text == "NEREUS"){
			if(gmRef.GetPassword(4) == 0){
				gmRef.SetPassword(4, 1);
				inputRef.text = string.Empty;
				gmRef.SetScore(gmRef.GetScore() + 100000);
				seRef.PlaySE(45);
				refOn.SetActive(true);
				refOff.SetActive(false);
			}
		}
	}
}
