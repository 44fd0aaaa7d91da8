/*
 * Works like a radio button for the renzoku type. Start checks the box whose boxNum matches the
 * stored type. While this box is checked and the stored type differs, Update writes boxNum back to
 * GameManager.
 */
using UnityEngine;

public class Checkbox_Renzoku : MonoBehaviour {
	public int boxNum;
	private int renzokuType;
	
	private GameManager gmRef;
	private SEManager seRef;
	private UICheckbox boxRef;
	
	// Use this for initialization
	void Start () {
		gmRef=GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
		seRef=GameObject.FindWithTag("SEManager").GetComponent<SEManager>();
		boxRef=this.gameObject.GetComponent<UICheckbox>();
		
		renzokuType=gmRef.GetRenzokuType();
		
		if(renzokuType==boxNum){
			boxRef.isChecked=true;
		}else{
			boxRef.isChecked=false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(boxRef.isChecked==true){
			if(gmRef.GetRenzokuType()!=boxNum){
				renzokuType=boxNum;
				gmRef.SetRenzokuType(renzokuType);
				
			}
		}
	}
	
	/// <summary>
	/// The click only plays a sound; the type change is picked up by Update.
	/// </summary>
	void OnClick(){
		seRef.PlaySE(15);
	}
}
