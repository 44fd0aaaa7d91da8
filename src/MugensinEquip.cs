	/*
	 * Announces newly unlocked equipment. If GetMugensinFlag returns 0, Start deactivates the
	 * object. Otherwise Update polls pmRef.GetEquip for all 24 indices whenever 3.5 s have passed
	 * since the last notice. Each newly nonzero index plays a sound effect, is marked in equipFlag
	 * so it is announced once, and shows its sprite. When several unlock together, the highest
	 * index's sprite wins.
	 */
	using UnityEngine;
	
	public class MugensinEquip : MonoBehaviour {
	
	    PlayManager pmRef;
	    SEManager seRef;
	    UISprite uisRef;
	
	    int mugensinFlag;
	    int[] equipFlag = new int[24];
	    float timeSave;
	    
	    /// <summary>
	    /// Indexed like GetEquip; the shown sprite is the name plus "_on".
	    /// </summary>
	    string[] spName = new string[]{
	        "bt_1soku","bt_2soku","bt_3soku","bt_4soku","bt_5soku","bt_6soku",
	        "bt_1mai","bt_2mai","bt_3mai","bt_5mai","bt_7mai","bt_10mai",
	        "bt_gensai1","bt_gensai2","bt_gensai3",
	        "bt_sansokan","bt_kousokusou","bt_nidansou",
	        "bt_bougyoheki","bt_taiatu","bt_ginnu","bt_gyogun","bt_touki","bt_saigo"
	    };
	    
		// Use this for initialization
		void Start () {
	        pmRef = GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
	        seRef = GameObject.FindWithTag("SEManager").GetComponent<SEManager>();
	        uisRef = GetComponent<UISprite>();
	        
	        mugensinFlag = pmRef.GetMugensinFlag();
	        if(mugensinFlag == 0) {
	            gameObject.SetActive(false);
	            uisRef.spriteName = "sprite_invisible";
	        }
	        else {
				for(int i=0; i<24; i++) equipFlag[i] = 0;
				equipFlag[0] = 1;	// 1速は光らないとダサいので
				equipFlag[6] = 1;	// 1枚も同じ
				// Starting far in the past lets the first Update poll at once.
				timeSave = -100;
	        }
		}
		
		// Update is called once per frame
		void Update () {
	        // While a notice is showing, polling pauses, so unlocks found later wait for the next
	        // window.
	        if(Time.time > timeSave + 3.5f)
	        {
	            uisRef.spriteName = "sprite_invisible";
	            
	            for(int i=0; i<24; i++)
	            {
	                if(equipFlag[i] == 0)
	                {
	                    if(pmRef.GetEquip(i) != 0)
	                    {
	                        // 不正の証
	                        seRef.PlaySE(4);
	                        equipFlag[i] = 1;
	                        timeSave = Time.time;
	                        uisRef.spriteName = spName[i] + "_on";
	                    }
	                }
	            }
	        }
		}
	}
