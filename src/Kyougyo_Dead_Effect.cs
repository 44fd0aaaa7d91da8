	/*
	 * Moves the object down at 2 units per second, scaled by the time since the previous frame,
	 * and destroys it below y = -18.
	 */
	using UnityEngine;
	
	public class Kyougyo_Dead_Effect : MonoBehaviour {
	
	    private float time_save;
	    
	    void Awake () {
	        time_save = Time.time;
	    }
	    
	    void Update () {
	        transform.Translate(0,-2*(Time.time-time_save),0);
	        time_save = Time.time;
	        
	        if(transform.position.y < -18f)
	        {
	            Destroy(gameObject);
	        }
	    }
	}
