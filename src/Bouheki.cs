/*
 * Slides the wall along z toward deruZ at 20 units per second while item flag 2 is at least
 * bouhekiNum, and slides it back to its start position otherwise.
 */
using UnityEngine;

public class Bouheki : MonoBehaviour {
	private PlayManager pm;
	public int bouhekiNum;
	public float deruZ;
	private Vector3 origin;
	private Vector3 target;
	
	void Start () {
		pm=GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		
		origin=this.transform.position;
		target=new Vector3(origin.x, origin.y, deruZ);
	}

	void Update () {
		int iFlag=pm.GetItemFlag(2);
		
		if(iFlag>=bouhekiNum){
			// Moving back only lowers z, so the wall moves only when deruZ is below the start z.
			// It snaps to the target on overshoot.
			if(this.transform.position.z>target.z){
				this.transform.Translate(Vector3.back * Time.deltaTime * 20.0f, Space.World);
				if(this.transform.position.z<target.z){
					this.transform.position=target;
				}
			}
		}else if(iFlag<bouhekiNum){
			if(this.transform.position.z<origin.z){
				this.transform.Translate(Vector3.forward * Time.deltaTime * 20.0f, Space.World);
				if(this.transform.position.z>origin.z){
					this.transform.position=origin;
				}
			}
		}
	}
}
