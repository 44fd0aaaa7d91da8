/*
 * Each frame shows the selected equipment's price, red when it exceeds the current score and white
 * otherwise, or blanks the label.
 */
using UnityEngine;

public class Text_Nedan : MonoBehaviour {
	private GameManager gm;
	private UILabel label;
	
	// Use this for initialization
	void Start () {
		gm=GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
		label=GetComponent<UILabel>();
		label.text="";
	}
	
	// Update is called once per frame
	void Update () {
		int tem=gm.GetSelectEquip();
		// A selection outside 0 to 23, such as -1, clears the label.
		if(tem>=0 && tem<24){
			int price=gm.GetPrice(tem);
			if(price>gm.GetScore()){
				label.text="[FF8080]"+price.ToString();
			}else{
				label.text="[FFFFFF]"+price.ToString();
			}
		}else{
			label.text="";
		}
	}
}
