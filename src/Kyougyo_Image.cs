	/*
	 * Flips the texture to face the direction of x movement: scale -1 when moving left, 1 when
	 * moving right, unchanged when still. mat_flag starts at -1, so the first move always sets the
	 * scale and repeats are skipped.
	 */
	using UnityEngine;
	
	public class Kyougyo_Image : MonoBehaviour {
	
	    private float pre_x;
	    private int mat_flag;
	    
	    void Awake () {
	        pre_x = transform.position.x;
	        mat_flag = -1;
	    }
	    void Update () {
	        if(transform.position.x < pre_x && mat_flag != 0)
	        {
	            renderer.material.mainTextureScale = new Vector2(-1, 1);
	            mat_flag = 0;
	        }
	        else if(transform.position.x > pre_x && mat_flag != 1)
	        {
	            renderer.material.mainTextureScale = new Vector2(1, 1);
	            mat_flag = 1;
	        }
	        pre_x = transform.position.x;
	    }
	}
