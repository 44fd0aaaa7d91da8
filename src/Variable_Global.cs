/*
 * Survives scene loads and holds a static flag that every Awake resets to zero and GetSC returns.
 */
using UnityEngine;

public class Variable_Global : MonoBehaviour {
	private static int start_or_continue;
	
	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad(transform.gameObject);
		start_or_continue=0;
	}
	
	void Switching(int flag){
		start_or_continue=flag;
	}
	
	public int GetSC(){
		return start_or_continue;
	}
}
