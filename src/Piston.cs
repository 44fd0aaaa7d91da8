/*
 * Moves a piston back and forth along a diagonal between offsets (+dir, -1) and (-dir, +1) around
 * its start, in a four-second cycle. Awake records the origin and the start time and takes the
 * starting phase from LR. Update first advances the phase, then places the piston from the time
 * spent in it.
 */
using UnityEngine;

public class Piston : MonoBehaviour {

    public int LR;
    public int dir;
    private float timeSave;
    private float originX;
    private float originY;
    private float originZ;
    private int lrFlag;

	// Use this for initialization
	void Awake () {
        timeSave = Time.time;
        originX = transform.position.x;
        originY = transform.position.y;
        originZ = transform.position.z;
        lrFlag = LR;
	}
	
	// Update is called once per frame
	void Update () {

        // The phase clock advances by the exact phase length, so frame timing does not drift the
        // cycle. Each phase drifts slowly for 1.8 s, then switches quickly for 0.2 s.
        if (lrFlag == 0 && Time.time >= timeSave + 1.8f)
        {
            lrFlag = 1;
            timeSave += 1.8f;
        }
        else if (lrFlag == 1 && Time.time >= timeSave + 0.2f)
        {
            lrFlag = 2;
            timeSave += 0.2f;
        }
        else if (lrFlag == 2 && Time.time >= timeSave + 1.8f)
        {
            lrFlag = 3;
            timeSave += 1.8f;
        }
        else if (lrFlag == 3 && Time.time >= timeSave + 0.2f)
        {
            lrFlag = 0;
            timeSave += 0.2f;
        }

        //座標0
        if (lrFlag == 0)
        {

            transform.position = new Vector3(originX + 1f * dir - (Time.time - timeSave) * 0.1f * dir, originY - 1f + (Time.time - timeSave) * 0.1f, originZ);
        }
        //座標1  切替点　・->・
        else if (lrFlag == 1)
        {

            // The drift phase ends 0.18 along the diagonal, and 9.1 × 0.2 = 1.82 more reaches
            // offset (-dir, +1), the start of phase 2, so the path stays continuous.
            transform.position = new Vector3(originX + 1f * dir - 0.18f * dir - (Time.time - timeSave) * 9.1f * dir, originY - 1f + 0.18f + (Time.time - timeSave) * 9.1f, originZ);
        }
        //座標2
        else if (lrFlag == 2)
        {

            transform.position = new Vector3(originX - 1f * dir + (Time.time - timeSave) * 0.1f * dir, originY + 1f - (Time.time - timeSave) * 0.1f, originZ);

        }
        //座標3　切替点  ・->・
        else
        {

            transform.position = new Vector3(originX - 1f * dir + 0.18f * dir + (Time.time - timeSave) * 9.1f * dir, originY + 1f - 0.18f - (Time.time - timeSave) * 9.1f, originZ);
        }
    }
}
