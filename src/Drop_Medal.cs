using UnityEngine;

public class Drop_Medal : MonoBehaviour {
	public Transform medalS;
	
	private PlayManager pm;
	private GameManager gm;
	private int[] maisuuTable = new int[]{1, 2, 3, 5, 7, 10};
	private int queue;
	private int renzokuFlag;
	private float xPos;
	private float timeSave;
	private const float zPos = 3f;

	void Start () {
		pm = GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		gm = GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
		timeSave = -100f;
	}
	
	void OnMouseDown () {
		RaycastHit hit;
		if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)){
			xPos = Mathf.Clamp(hit.point.x, -7f, 7f);
		}
		if(gm.GetRenzokuType() == 0){
			queue += maisuuTable[pm.GetMaisuu()];
		}else if(renzokuFlag == 0){
			renzokuFlag = 1;
		}else{
			renzokuFlag = 0;
			queue = 0;
		}
	}
	
	void Update () {
		if(pm.GetScore() <= 0 || pm.GetEndingFlag() != 0 || pm.GetKinkyuuFlag() != 0){
			queue = 0;
		}else{
			if(renzokuFlag != 0 && queue == 0){
				queue = maisuuTable[pm.GetMaisuu()];
			}
			if(queue > 0 && Time.time >= timeSave + 0.1f){
				timeSave = Time.time;
				Quaternion q = Quaternion.AngleAxis(0, Vector3.forward)*Quaternion.AngleAxis(0, Vector3.up)*Quaternion.AngleAxis(90, Vector3.right);
				Instantiate(medalS, new Vector3(xPos, 5.5f, zPos), q);
				pm.AddScore(-1);
				queue--;
			}
		}
		pm.SetRemain(queue);
	}
}
