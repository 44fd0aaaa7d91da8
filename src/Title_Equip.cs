using UnityEngine;

public class Title_Equip : MonoBehaviour {
	public GameObject refOff;
	public GameObject refOn;
	private GameManager gm;
	private SEManager seRef;

	// Use this for initialization
	void Start () {
		gm=GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
		seRef=GameObject.FindWithTag("SEManager").GetComponent<SEManager>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick(){
		refOn.SetActive(true);
		refOff.SetActive(false);
		gm.SetSelectEquip(-1);
		seRef.PlaySE(15);
	}
}
