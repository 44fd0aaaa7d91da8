/*
 * Queues medal payouts in up to 20 slots. AddBonus converts a value into medals of five tiers and
 * stores them in a slot. Update drops medals from the first slot that still holds any, in batches
 * of up to 50 every half second. Update also keeps a running total of the value still being paid,
 * reports it with UpdateRecord(2, ...), and clears it after 3.5 s with nothing pending.
 */
using UnityEngine;
using System;

public class BonusSpawner : MonoBehaviour {
	public Transform medalS;
	public Transform medalG;
	public Transform medalP;
	public Transform medalR;
	public Transform medalB;

	private SEManager seRef;
	private GameManager gmRef;
	private Rigidbody obj;
	private int allSum;
	private float sumTimeSave;
	
	private static int bonusBoxMax=20;
	private float[] timeSave=new float[bonusBoxMax];
	/// <summary>
	/// Per-slot medal counts are cumulative: bonusS counts all medals left, bonusG those of tier G
	/// or higher, and so on down to bonusB.
	/// </summary>
	private int[] bonusS=new int[bonusBoxMax];
	private int[] bonusG=new int[bonusBoxMax];
	private int[] bonusP=new int[bonusBoxMax];
	private int[] bonusR=new int[bonusBoxMax];
	private int[] bonusB=new int[bonusBoxMax];
	private int[] idArray=new int[bonusBoxMax];
	private int[] manyArray=new int[bonusBoxMax];
	private int[] bonusStart=new int[bonusBoxMax];
	/// <summary>
	/// Value of each slot's payout; it is zeroed only when the slot runs out of medals.
	/// </summary>
	private int[] bonusSum=new int[bonusBoxMax];
	private float[] xOffs=new float[bonusBoxMax];
	
	private float zPos=3.0f;

	void Start () {
		seRef=GameObject.FindWithTag("SEManager").GetComponent<SEManager>();
		gmRef=GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
		
		allSum=0;
		sumTimeSave=0;
	}

	void Update () {
		int sum=0;
		for(int i=0; i<bonusBoxMax; ++i){
			sum+=bonusSum[i];
		}
		// The total is reported when it grows, or when medals are pending right after an idle
		// stretch. In the second case a new chain replaces the old total even if it is smaller.
		if(sum>allSum || (sum>0 && sumTimeSave>0)){
			allSum=sum;
			gmRef.UpdateRecord(2, allSum);
		}
		if(sum>0){
			sumTimeSave=0;
		}else{
			sumTimeSave+=Time.deltaTime;
			if(sumTimeSave>=3.5f){
				allSum=0;
			}
		}

		for(int i=0; i<bonusBoxMax; ++i){
			if(bonusS[i]<=0){
				// While a slot is empty its timer is kept half a second back, so a new bonus pays
				// out on the first frame it appears.
				timeSave[i]=Time.time-0.5f;
				bonusStart[i]=0;
				bonusSum[i]=0;
				bonusG[i]=0;
				bonusP[i]=0;
				bonusR[i]=0;
				bonusB[i]=0;
			}else{
				if(Time.time>=timeSave[i]+0.5f){
					timeSave[i]=Time.time;
					
					
					if(bonusS[i]>bonusStart[i]){
						bonusStart[i]=bonusS[i];
					}
					
					int creNum;
					int maxNum=50;
					if(bonusS[i]>maxNum){
						creNum=maxNum;
					}else{
						creNum=bonusS[i];
					}
					
					// Sound 25 marks a full batch of 50 or a bonus added with manyFlag; the flag
					// is cleared so only the first batch uses it.
					if(creNum>=maxNum || manyArray[i]!=0){
						manyArray[i]=0;
						seRef.PlaySE(25);
					}else{
						seRef.PlaySE(24);
					}
					
					for(int j=0; j<creNum; ++j){
						Vector3 jikanCenter=new Vector3(
							xOffs[i]+UnityEngine.Random.Range(-2.5f, 2.5f),
							5.5f+UnityEngine.Random.Range(0.0f, 4.0f),
							zPos+UnityEngine.Random.Range(0.0f, 0.5f)
						);
						Quaternion jikanRot=Quaternion.AngleAxis(0, Vector3.forward)
									* Quaternion.AngleAxis(0, Vector3.up)
									* Quaternion.AngleAxis(90.0f, Vector3.right);
						
						// Because the counts are cumulative, bonusS greater than bonusG means a
						// plain S medal is left. Each spawned medal decrements every counter up to
						// its own tier.
						if(bonusS[i]>bonusG[i]){
							obj=(Instantiate(medalS, jikanCenter, jikanRot) as Transform).rigidbody;
							bonusS[i]--;
						}else if(bonusG[i]>bonusP[i]){
							obj=(Instantiate(medalG, jikanCenter, jikanRot) as Transform).rigidbody;
							bonusS[i]--;
							bonusG[i]--;
						
						}else if(bonusP[i]>bonusR[i]){
							obj=(Instantiate(medalP, jikanCenter, jikanRot) as Transform).rigidbody;
							bonusS[i]--;
							bonusG[i]--;
							bonusP[i]--;
							
						}else if(bonusR[i]>bonusB[i]){
							obj=(Instantiate(medalR, jikanCenter, jikanRot) as Transform).rigidbody;
							bonusS[i]--;
							bonusG[i]--;
							bonusP[i]--;
							bonusR[i]--;
							
						}else if(bonusB[i]>0){
							obj=(Instantiate(medalB, jikanCenter, jikanRot) as Transform).rigidbody;
							bonusS[i]--;
							bonusG[i]--;
							bonusP[i]--;
							bonusR[i]--;
							bonusB[i]--;
						}
						
						if(obj!=null){
							obj.rigidbody.velocity=new Vector3(
								UnityEngine.Random.Range(-0.05f, -0.05f),
								UnityEngine.Random.Range(-0.05f, -0.05f),
								UnityEngine.Random.Range(-0.05f, -0.05f)
							);
						}
					}
					
					// Each batch draws the drop centre toward x = 0, for example 2 → 1.9 → 1.805.
					xOffs[i]*=0.95f;
				}
				
				// Stops the loop, so only the first slot that still has medals pays out each
				// frame.
				i=bonusBoxMax;
			}
		}
	}
	
	public void AddBonus(int num, int gFlag=0, int pFlag=0, int rFlag=0, int bFlag=0, int id=0, int manyFlag=0, float xPos=0.0f){
		int maxNum=4000;
		
		int tmp_s=num;
		int tmp_g=0;
		int tmp_p=0;
		int tmp_r=0;
		int tmp_b=0;
		if(gFlag!=0){
			// Each fold moves half the value up one tier without changing the total. For example,
			// num 100 with gFlag gives 10 G worth 5 each and 50 S, so the value is 100 in 60
			// medals. P is worth 25, R 125, and at most one B is worth 1000.
			tmp_g=tmp_s/10;
			tmp_s-=tmp_g*5;
		}
		if(pFlag!=0){
			tmp_p=tmp_g/10;
			tmp_g-=tmp_p*5;
		}
		if(rFlag!=0){
			tmp_r=tmp_p/10;
			tmp_p-=tmp_r*5;
		}
		if(bFlag!=0){
			tmp_b=tmp_r/10;
			if(tmp_b>1){
				tmp_b=1;
			}
			tmp_r-=tmp_b*8;
		}
		
		int id_num=0;
		for(int i=0; i<bonusBoxMax; ++i){
			if(bonusS[i]<=0){
				id_num=i;
				i=bonusBoxMax;
			}
		}
		
		// With every slot still paying out, the new bonus is added to slot zero's remaining medals.
		int keep=(bonusS[id_num]>0)?1:0;
		int sum=tmp_b*1000+tmp_r*125+tmp_p*25+tmp_g*5+tmp_s;
		bonusSum[id_num]=bonusSum[id_num]*keep+sum;
		
		bonusS[id_num]=bonusS[id_num]*keep+tmp_b+tmp_r+tmp_p+tmp_g+tmp_s;
		bonusG[id_num]=bonusG[id_num]*keep+tmp_b+tmp_r+tmp_p+tmp_g;
		bonusP[id_num]=bonusP[id_num]*keep+tmp_b+tmp_r+tmp_p;
		bonusR[id_num]=bonusR[id_num]*keep+tmp_b+tmp_r;
		bonusB[id_num]=bonusB[id_num]*keep+tmp_b;
		
		idArray[id_num]=id;
		manyArray[id_num]=manyFlag;
		xOffs[id_num]=xPos;
		
		// Counts above 4000 are capped, and a fifth of the excess is added to the next tier's
		// counter (an eighth for R into B).
		if(bonusS[id_num]>maxNum){
			bonusG[id_num]+=(bonusS[id_num]-maxNum)/5;
			bonusS[id_num]=maxNum;
		}
		if(bonusG[id_num]>maxNum){
			bonusP[id_num]+=(bonusG[id_num]-maxNum)/5;
			bonusG[id_num]=maxNum;
		}
		if(bonusP[id_num]>maxNum){
			bonusR[id_num]+=(bonusP[id_num]-maxNum)/5;
			bonusP[id_num]=maxNum;
		}
		if(bonusR[id_num]>maxNum){
			bonusB[id_num]+=(bonusR[id_num]-maxNum)/8;
			bonusR[id_num]=maxNum;
		}
		
		gmRef.UpdateRecord(7, sum);
	}
	
	/// <summary>
	/// Adds up the value of slots tagged with id that still have medals to drop.
	/// </summary>
	public int GetBonus(int id=0){
		int ret=0;
		
		for(int i=0; i<bonusBoxMax; ++i){
			if(idArray[i]==id && bonusSum[i]>0){
				ret+=bonusSum[i];
			}
		}
		
		return ret;
	}
	
	public int GetBonusSum(){
		return allSum;
	}
}
