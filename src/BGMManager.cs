/*
 * Persistent music player holding one AudioSource per track. PlayBGM starts one track and stops
 * the rest. For the intro track it also records when the intro will end, so Update can start the
 * separate loop clip at that moment on the DSP clock.
 */
using UnityEngine;

public class BGMManager : MonoBehaviour {
	private static int bgmMax=13;
	private int introNum=8, loopNum=10;
	private AudioSource[] bgm=new AudioSource[bgmMax];
	/// <summary>
	/// DSP time at which the loop clip should start; any negative value means nothing is pending.
	/// </summary>
	private double nextEventTime=-100;

	void Awake () {
		DontDestroyOnLoad(this.gameObject);
		
		for(int i=0; i<bgmMax; ++i){
			bgm[i]=this.gameObject.AddComponent<AudioSource>();
			
			bgm[i].priority=0;
			bgm[i].playOnAwake=false;
			bgm[i].loop=true;
		}
		
		bgm[0].clip=Resources.Load("bgm_title", typeof(AudioClip)) as AudioClip;
		bgm[1].clip=Resources.Load("bgm_01", typeof(AudioClip)) as AudioClip;
		bgm[2].clip=Resources.Load("bgm_02", typeof(AudioClip)) as AudioClip;
		bgm[3].clip=Resources.Load("bgm_03", typeof(AudioClip)) as AudioClip;
		bgm[4].clip=Resources.Load("bgm_04", typeof(AudioClip)) as AudioClip;
		bgm[5].clip=Resources.Load("bgm_05", typeof(AudioClip)) as AudioClip;
		bgm[6].clip=Resources.Load("bgm_06", typeof(AudioClip)) as AudioClip;
		bgm[7].clip=Resources.Load("bgm_07", typeof(AudioClip)) as AudioClip;
		bgm[8].clip=Resources.Load("bgm_08_intro", typeof(AudioClip)) as AudioClip;
		bgm[9].clip=Resources.Load("bgm_09", typeof(AudioClip)) as AudioClip;
		bgm[10].clip=Resources.Load("bgm_08_loop", typeof(AudioClip)) as AudioClip;
		bgm[11].clip=Resources.Load("bgm_mugen", typeof(AudioClip)) as AudioClip;
		bgm[12].clip=Resources.Load("bgm_mugen_senkou", typeof(AudioClip)) as AudioClip;
		
		// The intro and track 9 play once; the loop clip follows the intro by scheduling, not by
		// looping.
		bgm[introNum].loop=false;
		bgm[9].loop=false;
	}

	void Start () {
	}
	
	void Update () {
		// Scheduling when the end is under a second away gives lead time for a seamless join. For
		// example, an intro started at dspTime 100 with a 12 s clip sets 112, and just past 111
		// the loop is scheduled for 112.
		if(nextEventTime >= 0 && AudioSettings.dspTime+1.0 > nextEventTime){
			bgm[loopNum].PlayScheduled(nextEventTime);
			nextEventTime=-100;
		}
	}
	
	public void PlayBGM(int number){
		// A number outside 0–12 matches no source, so every playing track stops and nothing
		// starts.
		for(int i=0; i<bgmMax; ++i){
			if(i==number){
				bgm[number].Play();
				
				if(number==introNum){
					nextEventTime=AudioSettings.dspTime + bgm[number].clip.length;
				}else{
					nextEventTime=-100;
				}
			}else{
				if(bgm[i].isPlaying){
					bgm[i].Stop();
				}
			}
		}
	}
	
	/// <summary>
	/// Clamps to 0–1 and applies the same volume to every track.
	/// </summary>
	public void SetVolume(float param){
		if(param<0.0f){
			param=0.0f;
		}else if(param>1.0f){
			param=1.0f;
		}
		
		for(int i=0; i<bgmMax; ++i){
			bgm[i].volume=param;
		}
	}
}
