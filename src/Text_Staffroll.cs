/*
 * Runs the ending credits as a state machine on textSetFlag once the PlayManager's ending flag is
 * set. It sets the credits text and disables sound effects, then scrolls the label up into place.
 * It waits for the bonus sum to reach zero before re-enabling sound, plays a sound five seconds
 * later, and from 1.5 seconds after that calls FujouPublic on every frame.
 */
using UnityEngine;

public class Text_Staffroll : MonoBehaviour {
	private PlayManager pm;
	private SEManager seRef;
	private BonusSpawner bsRef;
	private UILabel label;
	private UIAnchor anchor;
	private int textSetFlag;
	private float timeSave;

	// Use this for initialization
	void Start () {
		pm=GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		seRef=GameObject.FindWithTag("SEManager").GetComponent<SEManager>();
		bsRef=GameObject.FindWithTag("PlayManager").GetComponent<BonusSpawner>();
		label=GetComponent<UILabel>();
		anchor=GetComponent<UIAnchor>();
		textSetFlag=0;
		timeSave=0f;
		label.text="";
		anchor.relativeOffset.y=-4f;
	}
	
	// Update is called once per frame
	void Update () {
		if(pm.GetEndingFlag()!=0){
			if(textSetFlag==0){
				anchor.relativeOffset.y=-4f;
				label.text="深海落貨\n\n\n\n【素材借用元】\n\n《畫像》\n\nWikipedia\nFishBase\nクリーチャー\nジュラ株式会社\n\n"+
					"《效果音》\n\nOn-Jin ～音人～\nPond5\nfreeSFX\n効果音ラボ\n音響劇団RBC\nSoundBible.com\n\n\n\n"+
					"【制作】\n\n山田一郎\n青空工房\nhttp://\nstudio.example\n\n\n\n\n\n\n\n最後まで御遊戲くださり\n誠にありがたうございました";
				textSetFlag=1;
				seRef.SetDisabledFlag(1);
			}else if(textSetFlag==1){
				// The offset rises by 4/45 per second, so the climb from -4 to 0 takes about 45
				// seconds.
				anchor.relativeOffset.y+=Time.deltaTime*4f/45f;
				if(anchor.relativeOffset.y>=0f){
					anchor.relativeOffset.y=0f;
					textSetFlag=2;
				}
			}else if(textSetFlag==2){
				if(bsRef.GetBonusSum()<=0){
					seRef.SetDisabledFlag(0);
					timeSave=Time.time;
					textSetFlag=3;
				}
			}else if(textSetFlag==3){
				if(Time.time>=timeSave+5f){
					seRef.PlaySE(16);
					timeSave=Time.time;
					textSetFlag=4;
				}
			}else if(textSetFlag==4){
				if(Time.time>=timeSave+1.5f){
					pm.FujouPublic();
				}
			}
		}
	}
}
