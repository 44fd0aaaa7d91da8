/*
 * Carries a spawned item toward the play plane along z, then hands it to physics with a sideways
 * push toward x = 0. Once it sinks to y 2.5 it falls freely under gravity. Until then, it is
 * destroyed if it leaves the area.
 */
using UnityEngine;

public class Item : MonoBehaviour {
	/// <summary>
	/// 0 while approaching along z, 1 while moving on the plane, 2 once falling.
	/// </summary>
	private int flag;
	private const float zPos = 3f;
	private float boost;

	void Start () {
		flag = 0;
		// Scales both the approach speed and the push; for example, 1.2 approaches at 2.4 units
		// per second.
		boost = Random.Range(0.8f, 1.2f);
		
	}
	
	void Update () {
		if(flag == 0){
			transform.position -= Vector3.forward*Time.deltaTime*2f*boost;
			if(transform.position.z <= zPos){
				transform.position = new Vector3(transform.position.x, transform.position.y, zPos);
				// Snapping to zPos and freezing z keeps the released item on the play plane. An
				// item left of centre is pushed right, otherwise left.
				rigidbody.isKinematic = false;
				rigidbody.constraints = RigidbodyConstraints.FreezePositionZ;
				if(transform.position.x < 0){
					rigidbody.AddForce(Vector3.right*150f*rigidbody.mass*boost);
				}else{
					rigidbody.AddForce(Vector3.left*150f*rigidbody.mass*boost);
				}
				flag = 1;
			}
		}
		
		if(transform.position.y <= 2.5f){
			flag = 2;
			rigidbody.useGravity = true;
			rigidbody.constraints = RigidbodyConstraints.None;
		}
		
		// Falling items are never destroyed here, even off-screen.
		if(flag < 2){
			if(transform.position.y > 6f || transform.position.x < -20 || transform.position.x > 20){
				Destroy(gameObject);
			}
		}
	}
}
