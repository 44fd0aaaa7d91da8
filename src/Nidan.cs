/*
 * Swings a pusher along negative z while the play manager's item flag 1 exceeds this pusher's
 * level, then slides it back toward its start position.
 */
using UnityEngine;

public class Nidan : MonoBehaviour {

    public int nidanNumber;
    private PlayManager pm;
    private float time_sum;
    private Vector3 origin;
	// Use this for initialization
	void Start () { 
        pm = GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
        origin = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        int flag = pm.GetItemFlag(1);
        if (flag > nidanNumber)
        {
            if (flag == 1)
            {
                time_sum += Time.deltaTime;
            }
            else
            {
                time_sum += Time.deltaTime * 3;
            }
            // The offset runs from 0 to 3.4 with a period of about 1.26 in time_sum, which means
            // real seconds at flag 1 and three times faster otherwise.
            transform.position = new Vector3(origin.x, origin.y,origin.z - Mathf.Abs(Mathf.Sin(time_sum * 2.5f) * 3.4f));
        }
        else
        {
            // Resetting makes the next swing start at offset zero.
            time_sum = 0;
            if (transform.position.z < origin.z)
            {
                transform.Translate(0, 0, 10 * Time.deltaTime);
            }
        }
	}
}
