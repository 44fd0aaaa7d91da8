using UnityEngine;

public class SEManager : MonoBehaviour {
	private static int seMax=47;
	private AudioSource se;
	private AudioClip[] clip=new AudioClip[seMax];
	private int disabledFlag;

	void Awake () {
		se=this.gameObject.AddComponent<AudioSource>();
		se.playOnAwake=false;
		se.loop=false;
		
		for(int i=0; i<seMax; ++i){
			clip[i]=Resources.Load("se_"+i.ToString("00"), typeof(AudioClip)) as AudioClip;
		}
		disabledFlag=0;
	}
	
	public void PlaySE(int number){
		if(disabledFlag==0){
			se.PlayOneShot(clip[number]);
		}
	}
	
	public void SetVolume(float param){
		if(param<0.0f){
			param=0.0f;
		}else if(param>1.0f){
			param=1.0f;
		}
		
		se.volume=param;
	}
	
	public void SetDisabledFlag(int flag){
		disabledFlag=flag;
	}
}
