/*
 * Scrolls the main texture diagonally over time, with x moving twice as fast as y.
 */
using UnityEngine;

public class Back_Scroll : MonoBehaviour {
	private float xspd=0.05f, yspd=0.025f;
	void Update () {
		Vector2 off=new Vector2(Time.time*xspd, Time.time*yspd);
		
		renderer.material.SetTextureOffset("_MainTex", off);
	}
}
