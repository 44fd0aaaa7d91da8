using UnityEngine;

public class Windmill : MonoBehaviour {
	public int lr;//left0_right1
	public float speed;
	private float time_save;//前フレーム終了時の時刻を記録しておく
	public float changeInterval;//向きを変える間隔[秒]
	private float change_time;//前回変化時刻を記録しておく

	// Use this for initialization
	void Start () {
		time_save=Time.time;
		change_time=Time.time;
		if(speed<=0f){
			speed=150f;
		}
		if(changeInterval<=0f){
			changeInterval=10f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		float time_present=Time.time;
		if(time_present>=change_time+changeInterval){//切り替え時刻を迎えたら
			if(lr==0){
				lr=1;
			}else{
				lr=0;
			}
			change_time+=changeInterval;//切り替え時刻を次に回す
		}
		if(lr==0){
			transform.Rotate(0,speed*(time_present-time_save)*-1,0);
		}else{
			transform.Rotate(0,speed*(time_present-time_save),0);
		}
		time_save=time_present;//終了時刻を記録
	}
}
