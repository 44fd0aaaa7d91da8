/*
 * Moves the rigidbody back and forth along z around its starting position in a sine wave. Item 0's
 * flag speeds up the phase and widens the swing.
 */
using UnityEngine;

public class Pusher : MonoBehaviour
{
	PlayManager pm;
	float time_sum;
	private Vector3 origin;		//もともとの位置
	float[] haba = new float[]{0.65f, 0.95f, 1.25f};
	float nowHaba = 0.65f;

	void Awake()
	{
		pm = GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		origin = transform.position;
		time_sum = 0f;
	}


	void Update()
	{
		int flag = pm.GetItemFlag(0);
		if(flag == 1)
		{
			// The extra phase is added on top of Time.time, so a flag of 1 or 2 runs the wave four
			// or seven times as fast.
			time_sum += Time.deltaTime * 3f;
		}
		else if(flag == 2)
		{
			time_sum += Time.deltaTime * 6f;
		}
		
		// haba is indexed by flag 0..2. The width eases toward the target at 0.5 per second
		// instead of jumping.
		if(nowHaba < haba[flag])
		{
			nowHaba += Time.deltaTime * 0.5f;
			if(nowHaba > haba[flag])
				nowHaba = haba[flag];
		}
		else if(nowHaba > haba[flag])
		{
			nowHaba -= Time.deltaTime * 0.5f;
			if(nowHaba < haba[flag])
				nowHaba = haba[flag];
		}
		Vector3 disp = new Vector3(0, 0, Mathf.Sin((Time.time + time_sum) * 1.9f) * nowHaba);
		
		rigidbody.MovePosition(origin + disp);
	}
}
