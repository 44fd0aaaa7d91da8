using UnityEngine;

public class Title_Start : MonoBehaviour {
	public GameObject titleCamera;
	private SEManager seRef;
	private int startFlag;

	// Use this for initialization
	void Start () {
		seRef=GameObject.FindWithTag("SEManager").GetComponent<SEManager>();
		startFlag=0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick(){
		if(startFlag==0){
			startFlag=1;
			seRef.PlaySE(38);
			titleCamera.transform.rigidbody.useGravity=true;
			titleCamera.transform.rigidbody.AddForce(0f,200f,100f);
		}
	}
}
