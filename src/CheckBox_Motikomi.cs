/*
 * Works like a radio button for the motikomi type. Start checks the box whose boxNum matches the
 * stored type. While this box is checked and the stored type differs, Update writes boxNum back to
 * GameManager.
 */
using UnityEngine;

public class CheckBox_Motikomi : MonoBehaviour {
	public int boxNum;
	private int motikomiType;
	private int motikomiMaisuu;
	
	private GameManager gmRef;
	private SEManager seRef;
	private UICheckbox boxRef;
	
	// Use this for initialization
	void Start () {
		gmRef=GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
		seRef=GameObject.FindWithTag("SEManager").GetComponent<SEManager>();
		boxRef=this.gameObject.GetComponent<UICheckbox>();
		
		motikomiType=gmRef.GetMotikomiType();
		
		if(motikomiType==boxNum){
			boxRef.isChecked=true;
		}else{
			boxRef.isChecked=false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(boxRef.isChecked==true){
			if(gmRef.GetMotikomiType()!=boxNum){
				motikomiType=boxNum;
				gmRef.SetMotikomiType(motikomiType);
				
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
