/*
 * A bubble grows slowly, then shrinks quickly, then respawns at a random spot. A medal touching it
 * plays a sound, adds 1500 oxygen and flags the hit material for Bubble_Image. Once the ending
 * flag is set, the bubble is kept at zero scale.
 */
using UnityEngine;
using System;

public class Bubble : MonoBehaviour {
	private PlayManager pm;
	private SEManager seRef;
	private float time_save;
	private int hit_flag;
	private int fade_out;
	private float bubble_scale;
	private float speed;
	private int mat_change;
	private float recovery=1500.0f;
	private float yKotei=1.7f;
	private float zPos=3.0f;
	
	private void RandomMove(){
		int rank=pm.GetRank();
		
		int ptn;
		
		if(rank<4){
			ptn=0;
		}else{
			// Below rank 4 only the bottom-row spawn is used. From rank 4 on, patterns 2 and 3
			// each get one chance in four, and 0 and 1 both fall to the bottom row.
			ptn=UnityEngine.Random.Range(0, 4);
		}
		
		if(ptn==2){
			transform.position=new Vector3(
				UnityEngine.Random.Range(-7.0f, 7.0f),
				UnityEngine.Random.Range(-1.5f, -0.5f),
				zPos
			);
		}else if(ptn==3){
			transform.position=new Vector3(
				8.5f*(UnityEngine.Random.Range(0, 2)*2-1),
				UnityEngine.Random.Range(-5.5f, -3.5f),
				zPos-0.25f
			);
		}else{
			transform.position=new Vector3(
				UnityEngine.Random.Range(-6.0f, 6.0f),
				-7.5f,
				-1.5f
			);
		}
	}

	void Start () {
		time_save=Time.time;
		
		pm=GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		seRef=GameObject.FindWithTag("SEManager").GetComponent<SEManager>();
		
		hit_flag=0;
		mat_change=1;
		fade_out=0;
		
		RandomMove();
		transform.localScale=new Vector3(0.5f, yKotei, 0.5f);
		speed=UnityEngine.Random.Range(0.8f, 1.25f);
	}
	
	void Update () {
		
		if(pm.GetEndingFlag()==0){
			// 普通に活動している時
			
			// 膨らんだり消えたりの処理
			if(hit_flag==0){
				if(fade_out==0){
					// Growth runs from 0.5 at speed/3.5 per second. At speed 1 the bubble reaches
					// 3.4 after about 10.2 s, and the shrink back to 0.5 at 1.75 per second takes
					// about 1.7 s.
					bubble_scale=(Time.time-time_save)/3.5f*speed+0.5f;
					
					if(bubble_scale<3.4f){
						transform.localScale=new Vector3(bubble_scale, yKotei, bubble_scale);
					}else{
						fade_out=1;
						time_save=Time.time;
					}
				}
				
				if(fade_out==1){
					bubble_scale=3.4f-(Time.time-time_save)*1.75f*speed;
					
					if(bubble_scale>0.5f){
						transform.localScale=new Vector3(bubble_scale, yKotei, bubble_scale);
					}else{
						fade_out=0;
						transform.localScale=new Vector3(0.5f, yKotei, 0.5f);
						
						RandomMove();
						speed=UnityEngine.Random.Range(0.8f, 1.25f);
						time_save=Time.time;
					}
				}
			}
			
			
			// ヒット
			if(hit_flag==2){
				// A hit bubble holds its size for 0.4 s before it respawns small with a new speed.
				if(Time.time>=time_save+0.4f){
					hit_flag=0;
					fade_out=0;
					transform.localScale=new Vector3(0.5f, yKotei, 0.5f);
					
					RandomMove();
					speed=UnityEngine.Random.Range(0.8f, 1.25f);
					time_save=Time.time;
					mat_change=1;
				}
			}	
		}else{
			transform.localScale=new Vector3(0.0f, 0.0f, 0.0f);
		}
	}
	
	void OnTriggerEnter(Collider other){
		
		// Hit states: 0 is idle, 1 means a medal just touched it, and 2 is the timed wait. Touches
		// during the wait are ignored.
		if(hit_flag==0){
			if(other.gameObject.name=="Medal S Prefab(Clone)"){
				hit_flag=1;
			}else if(other.gameObject.name=="Medal G Prefab(Clone)"){
				hit_flag=1;
			}else if(other.gameObject.name=="Medal P Prefab(Clone)"){
				hit_flag=1;
			}else if(other.gameObject.name=="Medal R Prefab(Clone)"){
				hit_flag=1;
			}else if(other.gameObject.name=="Medal B Prefab(Clone)"){
				hit_flag=1;
			}
			
			if(hit_flag==1){
				int ran=UnityEngine.Random.Range(0, 3);
				seRef.PlaySE(1+ran);
				
				hit_flag=2;
				
				pm.SetOxygen(pm.GetOxygen()+recovery);
				mat_change=2;
				
				time_save=Time.time;
			}
		}
	}
	
	public int GetMatChange(){
		return mat_change;
	}
}
