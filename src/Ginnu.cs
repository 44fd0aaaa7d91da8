/*
 * While item 4's flag is nonzero, medals drop from random x positions along the top of the play
 * area at a steady rate. Flag 1 spawns the S prefab and flag 2 the G prefab, and the interval
 * shrinks as the current rank's fish rate rises.
 */
using UnityEngine;

public class Ginnu : MonoBehaviour {

	public Transform medalS;
	public Transform medalG;
	
	private PlayManager pm;
	private float remain;
	private Rigidbody obj;
	private const float zPos = 3f;

	void Start () {
		pm = GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		remain = 0;
	}
	
	void Update () {
		int flag = pm.GetItemFlag(4);
		if(flag != 0){
			remain -= Time.deltaTime;
			while(remain <= 0){
				// The interval is 30/(100+rate) seconds, so a rate of 50 gives 0.2 s. When a frame
				// lasts longer than the time left, the loop spawns several medals in that frame,
				// which keeps the average rate steady.
				remain += 30f/(100+pm.GetFishRate(pm.GetRank()));
					
					Vector3 mPos = new Vector3(Random.Range(-7f, 7f), 5.5f, zPos);

					// The first two factors turn by zero degrees, so q is a 90-degree turn about
					// x.
					Quaternion q = Quaternion.AngleAxis(0, Vector3.forward)*Quaternion.AngleAxis(0, Vector3.up)*Quaternion.AngleAxis(90, Vector3.right);
					if(flag == 1){
						obj = (Instantiate(medalS, mPos, q) as Transform).rigidbody;
					}else if(flag == 2){
						obj = (Instantiate(medalG, mPos, q) as Transform).rigidbody;
					}
					
					if(obj != null){
						obj.rigidbody.velocity = new Vector3(Random.Range(-0.05f, -0.05f), Random.Range(-0.05f, -0.05f), Random.Range(-0.05f, -0.05f));
					}
			}	
		}
	}
}
