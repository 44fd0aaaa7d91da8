/*
 * Sets the wall material from the play rank, one material per rank 0–8. While the mugensin flag is
 * nonzero, the wall keeps the dedicated material assigned at start and rank changes are ignored.
 */
using UnityEngine;

public class Back_Wall : MonoBehaviour {
	private PlayManager pm;
	private int pre_texture;
	public Material mat1;
	public Material mat2;
	public Material mat3;
	public Material mat4;
	public Material mat5;
	public Material mat6;
	public Material mat7;
	public Material mat8;
	public Material mat9;
	public Material matMugen;

	void Start () {
		pm=GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		
		pre_texture=0;
		
		if(pm.GetMugensinFlag()!=0){
			renderer.material=matMugen;
		}
	}
	
	void Update () {
		if(pm.GetMugensinFlag()==0){
			int num=pm.GetRank();
			
			// Materials are reassigned only when the rank changes. A rank outside 0–8 is still
			// recorded but keeps the current material.
			if(pre_texture!=num){
				pre_texture=num;
				
				if(num==0){
					renderer.material=mat1;
				}else if(num==1){
					renderer.material=mat2;
				}else if(num==2){
					renderer.material=mat3;
				}else if(num==3){
					renderer.material=mat4;
				}else if(num==4){
					renderer.material=mat5;
				}else if(num==5){
					renderer.material=mat6;
				}else if(num==6){
					renderer.material=mat7;
				}else if(num==7){
					renderer.material=mat8;
				}else if(num==8){
					renderer.material=mat9;
				}
			}
		}
	}
}
