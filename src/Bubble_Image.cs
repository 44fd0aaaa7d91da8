/*
 * Each frame it reads the bubble's material state and swaps between the normal and hit materials
 * only when that state changes. Values other than 1 or 2 are recorded but leave the material as it
 * is.
 */
using UnityEngine;

public class Bubble_Image : MonoBehaviour {
	public GameObject refObj;
	public Material mat1;
	public Material mat2;
	private Bubble bubble;
	private int mat_save;
	
	void Start () {
		bubble=refObj.GetComponent<Bubble>();
		
		mat_save=0;
	}
	
	void Update () {
		int bubble_change;
		
		bubble_change=bubble.GetMatChange();
		
		if(mat_save!=bubble_change){
			if(bubble_change==1){
				renderer.material=mat1;
			}else if(bubble_change==2){
				renderer.material=mat2;
			}
			
			mat_save=bubble_change;
		}
	}
}
