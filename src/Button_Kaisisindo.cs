/*
 * Steps the starting rank by increment and clamps it to 0 through the lower of the max rank and 7.
 * For example, at rank 6 with increment 2 and max rank 9, the result is 7. The click sound plays
 * even when the value does not change.
 */
using UnityEngine;

public class Button_Kaisisindo : MonoBehaviour {
	public int increment;
	private GameManager gmRef;
	private SEManager seRef;

	void Start () {
		gmRef=GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
		seRef=GameObject.FindWithTag("SEManager").GetComponent<SEManager>();
	}
	
	void OnClick(){
		
		int maxRank=gmRef.GetMaxRank();
		int nowRank=gmRef.GetKaisisindo();
		
		if(maxRank>7){
			maxRank=7;
		}
		
		nowRank+=increment;
		if(nowRank<0){
			nowRank=0;
		}else if(nowRank>maxRank){
			nowRank=maxRank;
		}
		
		gmRef.SetKaisisindo(nowRank);
		seRef.PlaySE(15);
	}
}
