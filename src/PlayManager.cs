/*
 * Holds the per-scene state of a dive and advances it every frame. Awake finds the shared managers
 * by tag and sets up oxygen, the starting rank, the score carried in and the item timers. Update
 * then moves play time, the clock string, oxygen drain, creature emergence, gauges, timers and
 * item spawning forward. Other scripts, such as the gauges below, read and change this state
 * through the public getters and setters. When mugensinFlag is nonzero, values that SetRank
 * recomputes from mugensinRank replace the rank-indexed tables, and equipment comes from
 * mugensinEquip instead of gm. Every exit runs through FujouCommon, which writes records, resets
 * gravity and loads the "start" scene.
 */
using UnityEngine;

public class PlayManager : MonoBehaviour
{
	public GameObject refGuidance;
	public GameObject bombPrefab;
	public GameObject item0;
	public GameObject item1;
	public GameObject item2;
	public GameObject item3;
	public GameObject item4;
	public GameObject item5;
	public GameObject item6;
	public GameObject item7;
	GameManager gm;
	BGMManager bgm;
	SEManager seRef;
	Text_Guidance tg;
	
	int got;					//進んだ距離
	/// <summary>
	/// Holds the value of got at the last emergence step; Update compares got - gotSave against
	/// emergeInterval[rank].
	/// </summary>
	int gotSave;				//かち合いを判定するための一時退避
	int remain;					//残存燃料
	int bgmVolume;
	/// <summary>
	/// Starts at -1 so that it differs from sokudo on the first Update, which forces
	/// Physics.gravity to be set once.
	/// </summary>
	int preSokudo = -1;			//設置速度
	int seVolume;
	float kyuuPowerMax = 35f;	//救命ボート
	
	/// <summary>
	/// Indexed by rank 0..8 and multiplied by magnify and deltaTime in Update. For example, at rank
	/// 0 with no item, oxygen falls 150 per second, so a full 10000 lasts about 66.7 s after the 3
	/// s delay.
	/// </summary>
	float[] decrease = new float[]{150f, 195.73746f, 
			252.37184f, 322.49936f, 409.33472f, 516.8586f,
			650f, 850f, 0f};		//酸素濃度の1秒あたりの減少
	int[] fishRate = new int[]{20, 30, 
			44, 64, 92, 136,
			200, 400, 0};	//チキンレース中の出現確率分母
	/// <summary>
	/// Read only by GetBakuraiHP. Indices 0..7 are chosen by attackRank directly, and 8 +
	/// attackRank is used when kyougyoRank is 7.
	/// </summary>
	int[] bakuraiHP = new int[]{1, 2, 3, 5, 8, 12, 
			20, 36, 
			300, 
            150, 135, 100, 100, 85, 85,10};//オニヒラ、オニヒラDAM
	/// <summary>
	/// Indexed by attackRank in mugensin mode, where GetBakuraiHP divides mugensinBakuraiHPBase by
	/// this entry raised to the 0.85 power.
	/// </summary>
	float[] bakuraiKosuu = new float[]{1.5f, 3f, 3.5f, 5f, 5f, 6f, 6.5f, 9f, 100f, 1.5f};
			//救命処理時、×何倍で破裂するか
	
	float oxygen;			//酸素濃度
	/// <summary>
	/// Oxygen does not drain while this is above zero; Awake and SetRank both set it to 3 seconds.
	/// </summary>
	float oxygenDelayTime;	//酸素減少猶予時間
	int rank;				//開始深度
	int sokudo;				//設置速度
	int maisuu;				//設置枚数
	string clock;			//演出用のタイマー
	int kyuuFlag;			//救命ボート発動中はtrue
	float kyuuPower;		//救命ボートのパワーゲージの値
	int fujouFlag;			//脱出ポッド発動中はtrue
	float fujouTime;		//脱出ポッドタイマー
	int kinkyuuFlag;		//緊急浮上爆弾発動中はtrue
	float kinkyuuTime;		//緊急浮上爆弾タイマー
	float bombTime;			//緊急浮上爆弾カウント
	int bombDir;			//爆弾投下方向
	
	/// <summary>
	/// SetItemFlag only ever raises a value, and Update sets it back to 0 when the matching
	/// itemTime runs out.
	/// </summary>
	int[] itemFlag = new int[8];	//アイテム状態フラグ	0:非発動	1:初回発動	2:アメのみ初回発動（アメあり状態へ）
	float[] itemTime = new float[8];//アイテムの効果時間
	float[] itemMaxTime = new float[]{30f, 30f, 30f, 30f, 30f, 30f, 30f, 30f};	//アイテム別の持続時間
	int preItemEquipNum;			//アイテム装備数
	int itemEquipNum;				//アイテム装備数
	float itemIntervalTime = 100f;	//アイテム発生間隔
	/// <summary>
	/// Only the first itemEquipNum entries are shuffled and read, indexed by itemNext.
	/// </summary>
	int[] itemJunban = new int[]{0, 1, 2, 3, 4, 5, 6, 7};	//アイテム発生順（シャッフルしたい）
	float itemEmergeRemain;			//アイテム出現開始までの時間
	int itemNext;					//次、どのアイテムが出現するか
	
	int kyougyoHP;					//危険な生き物の残り体力
	/// <summary>
	/// Normal mode compares got against this value for the current rank, while GetEmergeStart
	/// returns 0 in mugensin mode.
	/// </summary>
	int[] emergeStart = new int[]{100, 200, 400, 800, 1600, 3200, 6400, 0, 0};		//危険な生き物の出現開始進行度
	int[] emergeInterval = new int[]{12, 18, 27, 40, 60, 90, 135, 0, 0};			//〃部下召喚間隔
	int[] maxHP = new int[]{60, 120, 240, 480, 1000, 2200, 5000, 15000, 0};			//〃最大HP
	int emergeFlag;					//危険な生き物出現フラグ
	float timeSaveRecovery;			//演出タイミングの差異を修正するための数値保持
	/// <summary>
	/// Indexed by sokudo, which is 0..5, in Update; FujouCommon restores gravity[0] because
	/// Physics.gravity is a global setting that outlives the scene.
	/// </summary>
	float[] gravity = new float[]{-30f, -36f, -43.2f, -51.84f, -62.208f, -75f};		//追加重力
	float konkaiPlayTime;			//現在のプレイ時間
	int endingFlag;					//エンディングの始まりからキャラが地上に着くまでを管理。そこまではクリアタイムが増える
	
	int mugensinFlag;				//無限深度モード中はtrue
	float mugensinDecrease;			//無限時の酸素減少量
	int mugensinKyougyoMaxHP;		//無限時の危険な生き物の体力量
	int mugensinFishRate;			//無限時の危険な生き物の出現確率
	int mugensinRank;				//無限時の現在の深度ランク
	/// <summary>
	/// Awake sets slots 0 and 6. Update sets any further slot to 1 once scoreMotikomi reaches
	/// gm.GetPrice for it, and the shown code never clears it again.
	/// </summary>
	int[] mugensinEquip = new int[24];	//無限時の存在忘却を考慮した装備品配置
	float mugensinBakuraiHPBase;	//無限時の爆雷HPの基礎値
	
	int scoreMotikomi;				//所持金持ち込み
	int motikomiType;				//所持金持ち込みタイプ
	int motikomiMaisuu;				//所持金持ち込み初期枚数
	float alarmTimeSave;			//アラームを鳴らす時間間隔管理

	/// <summary>
	/// The recorded score is the money held minus the amount brought in, floored at 0. For example,
	/// holding 350 after starting with 100 records 250.
	/// </summary>
	void FujouCommon()
	{
		int score = scoreMotikomi - motikomiMaisuu;
		if(score < 0) score = 0;
		gm.UpdateRecord(1, score);						//総所持金を更新
		gm.UpdateRecord(5, (int)konkaiPlayTime);		//今回のプレイ時間を代入
		gm.UpdateRecord(6, score);		//現在のスコアを代入
		Vector3 gra = new Vector3(0f, gravity[0], 0f);
		Physics.gravity = gra;
		Application.LoadLevel("start");
	}
	
	/// <summary>
	/// itemEquipNum becomes the highest equipped slot in 16..23 plus one, not a count, so equipping
	/// only slot 18 gives 3. The spawn interval is then 120/(4+3), about 17.1 s, plus or minus 2.5
	/// s of jitter.
	/// </summary>
	void ItemInitialize()
	{
		itemEquipNum = 0;
		for(int i = 16; i < 24; i++)
		{
			if(GetEquip(i) != 0)
				itemEquipNum = i - 16 + 1;
		}
		//出現間隔を決定
		if(itemEquipNum > 0)
			itemIntervalTime = 120f / (4 + itemEquipNum);
		else
			itemIntervalTime = 120f;	//適当な値
		itemEmergeRemain = itemIntervalTime + Random.Range(-2.5f, 2.5f);
		//出現順をランダムにする
		if(itemEquipNum > 1)
			Shuffle(itemJunban, itemEquipNum);
		itemNext = 0;
		preItemEquipNum = itemEquipNum;
	}
	
	/// <summary>
	/// Adds the same amount to scoreMotikomi and to gm's stored score so the two stay in step.
	/// </summary>
	public void AddScore(int param)
	{
		scoreMotikomi += param;
		gm.SetScore(gm.GetScore() + param);
	}
	
	public int GetScore()
	{
		return scoreMotikomi;
	}
	
	/// <summary>
	/// Same effect as AddScore, for calls made from inside this class.
	/// </summary>
	void PrivateAddScore(int param)
	{
		scoreMotikomi += param;
		gm.SetScore(gm.GetScore() + param);
	}
	
	public void SetRemain(int num)
	{
		remain = num;
	}
	
	public int GetRemain()
	{
		return remain;
	}
	
	public float GetKonkaiPlayTime()
	{
		return konkaiPlayTime;
	}
	
	public void SetOxygen(float num)
	{
		oxygen = num;
	}

	public float GetOxygen()
	{
		return oxygen;
	}
	
	public float GetOxygenDecrease()
	{
		if(mugensinFlag == 0)
			return decrease[rank];
		else
			return mugensinDecrease;
	}

	/// <summary>
	/// In normal mode, a num above 7 starts the ending. The clear time is recorded only when
	/// gm.GetKaisisindo() is 0, endingFlag freezes play time and items, and every object tagged
	/// Item is destroyed. In mugensin mode, each call raises mugensinRank by one whatever num is.
	/// For example, Awake's first call takes it from -1 to 0, giving mugensinFishRate 60,
	/// mugensinKyougyoMaxHP 55, mugensinDecrease about 174.3 and mugensinBakuraiHPBase 1. Both
	/// modes refill oxygen and restart the 3 s delay.
	/// </summary>
	public void SetRank(int num)
	{
		if(mugensinFlag == 0)
		{
			if(num > 7)
			{
				if(gm.GetKaisisindo() == 0)//5深度クリア以前の最初のクリアの時は、データを保存する
					gm.UpdateRecord(0, (int)konkaiPlayTime);		//クリアタイマーを更新
				endingFlag = 1;
				GameObject[] items = GameObject.FindGameObjectsWithTag("Item");
				foreach(GameObject i in items)
					Destroy(i);
			}
			else if(num < 0)
				rank = 0;
			if(num >= 0 && num <= 8)
				bgm.PlayBGM(num + 1);
			rank = num;
		}
		else
		{
			mugensinRank++;
			mugensinFishRate = (int)(Mathf.Pow(mugensinRank + 10, 2f) * 0.6f);
			mugensinKyougyoMaxHP = (int)Mathf.Pow(mugensinRank + 5, 2.5f);
			mugensinDecrease = Mathf.Pow(mugensinRank + 15, 1.5f) * 3f;
			mugensinBakuraiHPBase = Mathf.Pow(mugensinRank + 1, 1.85f);
			gm.SetMugensinMaxRank(mugensinRank);
			
			// Wraps num into 0..7 so the rank-indexed creature tables cycle in mugensin mode.
			rank = num % 8;
		}
		oxygen = 10000f;
		oxygenDelayTime = 3f;
	}
	
	public int GetRank()
	{
		return rank;
	}
	
	public int GetMugensinRank()
	{
		return mugensinRank;
	}
	
	public int GetEndingFlag()
	{
		return endingFlag;
	}

	public void SetGot(int num)
	{
		got = num;
	}

	public int GetGot()
	{
		return got;
	}

	public string GetClock()
	{
		return clock;
	}
	
	/// <summary>
	/// Because the flag only rises, a 2 is never lowered to 1, while the timer is refilled to the
	/// full duration on every call.
	/// </summary>
	public void SetItemFlag(int number, int param)
	{
		if(itemFlag[number] < param)
			itemFlag[number] = param;
		itemTime[number] = itemMaxTime[number];
	}
	
	public int GetItemFlag(int number)
	{
		return itemFlag[number];
	}
	
	public float GetItemMaxTime(int number)
	{
		return itemMaxTime[number];
	}
	
	public int GetSokudo()
	{
		return sokudo;
	}
	
	public int GetMaisuu()
	{
		return maisuu;
	}

	public int GetEmergeStart()
	{
		if(mugensinFlag == 0)
			return emergeStart[rank];
		else
			return 0;	//無限時は常に部下召喚を行う
	}

	public int GetKyougyoMaxHP()
	{
		if(mugensinFlag == 0)
			return maxHP[rank];
		else
			return mugensinKyougyoMaxHP;
	}
	
	public int GetKyougyoNowHP()
	{
		return kyougyoHP;
	}
	
	/// <summary>
	/// Also zeroes got and gotSave. With emergeFlag at 0, Update triggers the next emergence once
	/// got climbs back to the start threshold.
	/// </summary>
	public void ResetKyougyoHP()
	{
		emergeFlag = 0;
		if(mugensinFlag == 0)
			kyougyoHP = maxHP[rank];
		else
			kyougyoHP = mugensinKyougyoMaxHP;
		got = 0;
		gotSave = got;
	}
	
	public int GetEmergeFlag()
	{
		return emergeFlag;
	}
	
	/// <summary>
	/// Saves the current got so that the next emergence interval is counted from this call.
	/// </summary>
	public void SetEmergeFlag(int num)
	{
		emergeFlag = num;
		gotSave = got;
	}
	
	/// <summary>
	/// Clamps at 0 only; values above the maximum HP are not clamped.
	/// </summary>
	public void AddKyougyoHP(int num)
	{
		kyougyoHP += num;
		if(kyougyoHP < 0)
			kyougyoHP = 0;
	}
	
	public void SetKyuuFlag(int param)
	{
		kyuuFlag = param;
	}
	
	public int GetKyuuFlag()
	{
		return kyuuFlag;
	}
	
	public float GetKyuuPower()
	{
		return kyuuPower;
	}
	
	public float GetKyuuPowerMax()
	{
		return kyuuPowerMax;
	}
	
	/// <summary>
	/// A nonzero flag starts a 3 s countdown, and Update calls FujouCommon when it expires.
	/// </summary>
	public void SetFujouFlag(int param)
	{
		fujouFlag = param;
		if(fujouFlag != 0)
			fujouTime = 3f;
		else
			fujouTime = 0f;
	}
	
	public int GetFujouFlag()
	{
		return fujouFlag;
	}
	
	public float GetFujouTime()
	{
		return fujouTime;
	}
	
	public int GetKinkyuuFlag()
	{
		return kinkyuuFlag;
	}
	
	/// <summary>
	/// Swaps each position i with a random position 0..i, because the integer Random.Range excludes
	/// its upper bound. Entries at or beyond size are left untouched.
	/// </summary>
	void Shuffle(int[] ary, int size)
	{
		for (int i=0; i < size; i++)
		{
			int pos = Random.Range(0, i + 1);
			int temp = ary[i];
			ary[i] = ary[pos] ;
			ary[pos] = temp;
		}
	}
	
	public int GetFishRate(int number)
	{
		if(mugensinFlag == 0)
			return fishRate[number];
		else
			return mugensinFishRate;
	}
	
	public float GetItemTime(int number)
	{
		return itemTime[number];
	}
	
	/// <summary>
	/// Returns the 1-based place of this item among the items still running, ordered by least time
	/// left, with ties going to the lower index. For example, with item0 at 5 s, item2 at 10 s and
	/// item5 at 5 s, asking for item 5 returns 2.
	/// </summary>
	public int GetItemTimeRank(int number)
	{
		int ret = 1;
		for(int i = 0; i < 8; i++)
		{
			if(itemTime[i] > 0f && i != number)
			{
				if(itemTime[i] < itemTime[number] || (itemTime[i] == itemTime[number] && i < number))
					ret++;
			}
		}
		return ret;
	}
	
	/// <summary>
	/// Runs once per dive, since Update calls it only while kinkyuuFlag is 0. It starts a 3 s
	/// kinkyuu phase, clears any escape-pod countdown so that phase ends the run, and deducts
	/// scoreMotikomi/ratio. The ratio is 2, or 16, 8 or 4 if equip 14, 13 or 12 is present, checked
	/// in that order. For example, 1000 with equip 13 loses 125 by integer division.
	/// </summary>
	void OxygenBreak()
	{
		kinkyuuFlag = 1;
		kinkyuuTime = 3f;
		gm.UpdateRecord(4, 1);		//酸素増量
		
		bombTime = 0f;
		fujouFlag = 0;		//脱出ポッド中は酸素が尽きないが、卵は捨てる。
		fujouTime = 0f;
		
		int ratio = 2;
		if(GetEquip(14) != 0)
			ratio = 16;
		else if(GetEquip(13) != 0)
			ratio = 8;
		else if(GetEquip(12) != 0)
			ratio = 4;
		int kishibe = scoreMotikomi;
		kishibe /= ratio;
		kishibe *= -1;
		PrivateAddScore(kishibe);	//陸*酸素枚数分のマイナス
	}
	
	/// <summary>
	/// The loss is half the current oxygen, clamped to 1000..3000 and then scaled by itemFlag[3].
	/// For example, 8000 oxygen gives 4000, clamped to 3000, and halved to 1500 under flag 1.
	/// Oxygen can go below zero here, which Update then turns into OxygenBreak.
	/// </summary>
	public void BombDamage()
	{
		float ox = oxygen / 2f;
		if(ox > 3000f)
			ox = 3000f;
		else if(ox < 1000f)
			ox = 1000f;
		float magnify = 1f;
		if(itemFlag[3] == 1)
			magnify = 0.5f;
		else if(itemFlag[3] == 2)
			magnify = 0.2f;
		oxygen -= ox * magnify;
	}
	
	public void FujouPublic()
	{
		seRef.SetDisabledFlag(0);
		FujouCommon();
	}
	
	/// <summary>
	/// Direction 0 spawns at x = -7 and any other value at x = 7; an itemNumber outside 0..7 spawns
	/// nothing.
	/// </summary>
	void ItemEmerge(int itemNumber, int direction)
	{
		Vector3 basePos = new Vector3(0f, 3f, 5f);
		if(direction == 0)
			basePos.x = -7f;
		else
			basePos.x = 7f;
		if(itemNumber == 0)
			Instantiate(item0, basePos, Quaternion.identity);
		else if(itemNumber == 1)
			Instantiate(item1, basePos, Quaternion.identity);
		else if(itemNumber == 2)
			Instantiate(item2, basePos, Quaternion.identity);
		else if(itemNumber == 3)
			Instantiate(item3, basePos, Quaternion.identity);
		else if(itemNumber == 4)
			Instantiate(item4, basePos, Quaternion.identity);
		else if(itemNumber == 5)
			Instantiate(item5, basePos, Quaternion.identity);
		else if(itemNumber == 6)
			Instantiate(item6, basePos, Quaternion.identity);
		else if(itemNumber == 7)
			Instantiate(item7, basePos, Quaternion.identity);
	}
	
	/// <summary>
	/// In normal mode, when kyougyoRank is 7 and attackRank is neither 7 nor 8, the entry at 8 +
	/// attackRank is used, so attackRank 2 returns bakuraiHP[10] = 135. In mugensin mode the result
	/// is floored to at least 1. For example, a base of 1 divided by 1.5^0.85, about 0.71,
	/// truncates to 0 and is raised to 1.
	/// </summary>
	public int GetBakuraiHP(int kyougyoRank, int attackRank)
	{
		if(mugensinFlag == 0)
		{
			//はじめに最下部出現生き物：オニヒラだった場合、爆雷の1ランク下の深度ランクを参照することで、対応する
			if(kyougyoRank == 7)
			{
				if(attackRank == 7)			//はじめに最下部出現生き物：オニヒラ　＋　実際のランク：オニヒラ	＝オニヒラ
					return bakuraiHP[7];
				else if(attackRank == 8)	//再び最下部出現生き物：オニヒラ　＋　実際のランク：オニヒラDAM	＝オニヒラ（DAM相当）
					return bakuraiHP[7 * 2 + 1];
				else						//はじめに最下部生き物：オニヒラ　＋　実際のランク：××			＝オニヒラ（××の30%増し）
					return bakuraiHP[8 + attackRank];
			}
			return bakuraiHP[attackRank];
		}
		else	//無限時計算式
		{
			int ret = (int)(mugensinBakuraiHPBase / Mathf.Pow(bakuraiKosuu[attackRank], 0.85f));
			if(ret <= 0)
				ret = 1;
			return ret;
		}
	}
	
	/// <summary>
	/// The managers must be found first, because every later step calls gm. SetRank(0) runs before
	/// kyougyoHP is read so that mugensinKyougyoMaxHP is already computed.
	/// </summary>
	void Awake()
	{
		gm = GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
		bgm = GameObject.FindWithTag("BGMManager").GetComponent<BGMManager>();
		seRef = GameObject.FindWithTag("SEManager").GetComponent<SEManager>();
		tg = refGuidance.GetComponent<Text_Guidance>();
		
		gm.UpdateRecord(3, 1);		//潜水回数を更新
		oxygen = 10000;
		rank = gm.GetKaisisindo();
		kyuuFlag = 0;
		kyuuPower = 0f;
		fujouFlag = 0;
		fujouTime = 0f;
		kinkyuuFlag = 0;
		kinkyuuTime = 0f;
		bombTime = 0f;
		emergeFlag = 0;
		alarmTimeSave = Time.time;
		konkaiPlayTime = 0f;
		endingFlag = 0;
		oxygenDelayTime = 3f;
		gm.PlayTimeRecording(1);		//プレイタイム計測開始
		bombDir = Random.Range(0, 2);
		motikomiType = gm.GetMotikomiType();
		motikomiMaisuu = gm.GetMotikomiMaisuu();
		
		mugensinFlag = gm.GetMugensinFlag();
		if(mugensinFlag != 0)
		{
			mugensinRank = -1;
			SetRank(0);
		}

		for(int i = 0; i < 24; i++)
			mugensinEquip[i] = 0;
		
		mugensinEquip[0] = 1;
		mugensinEquip[6] = 1;
		
		if(mugensinFlag != 0)
		{
			motikomiType = 1;
			kyougyoHP = mugensinKyougyoMaxHP;
		}
		else
		{
			kyougyoHP = maxHP[rank];
		}
		
		// The top-up below raises scoreMotikomi but not motikomiMaisuu. For example, a stored
		// score of 40 starts at 100 with motikomiMaisuu still 40, and FujouCommon subtracts that
		// 40.
		if(motikomiType == 1)		//無限モード時の所持金の初期値決定
		{
			scoreMotikomi = 100;
			motikomiMaisuu = 100;
		}
		else if(motikomiType == 2)	//前回の所持金で開始
		{
			scoreMotikomi = motikomiMaisuu;
		}
		else
		{//通常	　　保存してあるものを読み
			scoreMotikomi = gm.GetScore();
			motikomiMaisuu = scoreMotikomi;
		}
		if(scoreMotikomi < 100)//足りなかったら詰める
		{
			PrivateAddScore(100 - scoreMotikomi);
		}
		

		//アイテム用初期化
		for(int i = 0; i < 8; i++)
		{
			itemFlag[i] = 0;
			itemTime[i] = 0f;
		}
		ItemInitialize();
	}

	void Start()
	{
		if(mugensinFlag == 0)
		{
			//BGM再生
			bgm.PlayBGM(rank + 1);
		}
		else
		{
			bgm.PlayBGM(12);
		}
	}


	/// <summary>
	/// Oxygen drains before the zero check within the same frame, so a frame that empties oxygen
	/// also starts OxygenBreak.
	/// </summary>
	void Update()
	{
		if(endingFlag == 0)
		{
			konkaiPlayTime += Time.deltaTime;
			if(konkaiPlayTime > 359999f)
				konkaiPlayTime = 359999f;
		}
		//演出の為にclockに00:00:00形式で時刻を設定
		int game_clock = (int)konkaiPlayTime;
		int min, sec;
		int hour = game_clock / 3600; //時
		min = (game_clock % 3600) / 60; //分
		sec = (game_clock % 3600) % 60; //秒

		clock = string.Empty;
		//時間
		if(hour < 10)
			clock += "0";
		clock = clock + hour.ToString() + ":";
		//分
		if (min < 10)
			clock += "0";
		clock = clock + min.ToString() + ":";
		//秒
		if (sec < 10)
			clock += "0";
		clock += sec.ToString();
		
		//クリア済最高レベル判定
		if(mugensinFlag == 0)
		{
			if(rank > gm.GetMaxRank())
				gm.SetMaxRank(rank);
		}
		else
		{
			// Equipment unlocks depend only on the money currently held and stay unlocked.
			for(int i = 0; i < 24; i++)
			{
				if(mugensinEquip[i] == 0 && scoreMotikomi >= gm.GetPrice(i))
					mugensinEquip[i] = 1;
			}
		}
		
		//設置速度
		for(int i = 5; i >= 0; i--)
			if(GetEquip(i) != 0)
			{
				sokudo = i;
				i = -1;
			}
			
		if(preSokudo != sokudo)
		{
			preSokudo = sokudo;
			Vector3 gra = new Vector3(0f, gravity[sokudo], 0f);
			Physics.gravity = gra;
		}
		//設置枚数
		for(int i = 11; i >= 6; i--)
			if(GetEquip(i) != 0)
			{
				maisuu = i - 6;
				i = 5;
			}
		
		//アイテム装備数が変化したときはアイテム用の初期化を行う
		int checker = 0;
		for(int i = 16; i < 24; i++)
			if(GetEquip(i) != 0)
				checker = i - 16 + 1;
		if(checker != preItemEquipNum)
			ItemInitialize();
			
		//酸素ゲージ
		if(oxygen > 10000)
			oxygen = 10000f;
			
		//酸素減少猶予時間
		if(oxygenDelayTime > 0f)
			oxygenDelayTime -= Time.deltaTime;
		if(oxygenDelayTime < 0f)
			oxygenDelayTime = 0f;
			
		//酸素低下警告音
		if(oxygen < 3000f && oxygen > 0f && Time.time >= alarmTimeSave + 2f)
		{
			alarmTimeSave = Time.time;
			seRef.PlaySE(44);//酸素低下音
		}
			
		//酸素の減少　猶予時間、深度ランクを判定
		if(oxygenDelayTime <= 0f && (mugensinFlag != 0 || (rank >= 0 && rank < 8)))
		{
			float over;
			//アイテム時処理
			float magnify = 1f;
			if(itemFlag[3] == 1)	//アメ
				magnify = 0.5f;
			else if(itemFlag[3] == 2)	//アメあり
				magnify = 0.2f;
			
			if(mugensinFlag == 0)
				over = decrease[rank] * magnify * Time.deltaTime;
			else
				over = mugensinDecrease * magnify * Time.deltaTime;
			oxygen -= over;
		}
		
		//緊急浮上爆弾発動
		if(kinkyuuFlag == 0 && oxygen <= 0f)
		{
			OxygenBreak();
		}
		
		
		//危険な生き物の体力＆出現処理
		if(mugensinFlag == 0)
		{
			if(emergeFlag == 0 && got >= emergeStart[rank] && kinkyuuFlag == 0)	//発生タイミングのみ
			{
				emergeFlag = 2;
				gotSave = got;
				tg.SetGuidanceKyougyo(rank);	//上で既に釣られているのは０。
			}
			if(emergeFlag == 1 && got - gotSave >= emergeInterval[rank])	//出現処理
			{
				emergeFlag = 2;
				gotSave = got;
			}
		}
		else
		{
			if(emergeFlag == 0)
			{
				emergeFlag = 2;
				gotSave = got;
				tg.SetGuidanceKyougyo(rank % 8);	//上で既に釣られているのはこれの-1。
			}
			if(emergeFlag == 1)
			{
				emergeFlag = 2;
				gotSave = got;
			}
		}
		
		//救命ボートパワーゲージ
		if(kyuuFlag == 0)
		{
			kyuuPower += Time.deltaTime;
			if(kyuuPower > kyuuPowerMax)
				kyuuPower = kyuuPowerMax;
		}
		else
		{
			kyuuPower -= (kyuuPowerMax / 10f) * Time.deltaTime;
			if(kyuuPower <= 0f)
			{
				kyuuFlag = 0;
				kyuuPower = 0f;
			}
		}
		
		
		//脱出ポッドタイマー
		if(fujouFlag == 0)
			fujouTime = 0f;
		else
		{
			fujouTime -= Time.deltaTime;
			if(fujouTime <= 0f)
			{
				fujouTime = 0f;
				fujouFlag = 0;
				FujouCommon();
			}
		}

		
		//緊急浮上爆弾
		if(kinkyuuFlag != 0)
		{
			bombTime -= Time.deltaTime;
			if(bombTime <= 0f)
			{
				Vector3 basePos;
				basePos.x = bombDir * 16 - 8 + Random.Range(-2f, 2f);
				basePos.y = -4f + Random.Range(-3f, 3f);
				basePos.z = -1.5f + Random.Range(-0.5f, 0.5f);
				Quaternion randomRe = Quaternion.AngleAxis(0f, Vector3.forward) * Quaternion.AngleAxis(0f, Vector3.up) * Quaternion.AngleAxis(0f, Vector3.right);
				Instantiate(bombPrefab, basePos, randomRe);
				bombTime = 0.5f;
				if(bombDir == 0)
					bombDir = 1;
				else
					bombDir = 0;
			}
			kinkyuuTime -= Time.deltaTime;
			if(kinkyuuTime <= 0f)
			{
				FujouCommon();
			}
		}


		//アイテム時間
		for(int i = 0; i < 8; i++)
		{
			if(itemFlag[i] != 0)
			{
				// During the ending, every active item stops on this frame.
				if(endingFlag != 0)
					itemTime[i] = 0;	//終了後は即座に終了
				else
					itemTime[i] -= Time.deltaTime;
				if(itemTime[i] <= 0f)
				{
					itemTime[i] = 0f;
					itemFlag[i] = 0;
				}
			}
		}
		//アイテム出現処理
		if(itemEquipNum > 0 && endingFlag == 0)	//エンディング中はアイテム出現禁止
		{
			itemEmergeRemain -= Time.deltaTime;
			if(itemEmergeRemain <= 0f)
			{
				itemEmergeRemain = itemIntervalTime + Random.Range(-2.5f, 2.5f);
				if(GetEquip(16 + itemJunban[itemNext]) != 0)
					ItemEmerge(itemJunban[itemNext], Random.Range(0, 2));
				itemNext++;
				if(itemNext >= itemEquipNum)
				{
					itemNext = 0;
					if(itemEquipNum > 1)
						Shuffle(itemJunban, itemEquipNum);
				}
			}
		}
	}
	//他scriptからの呼び出し
	public int GetEquip(int number)
	{
		if(mugensinFlag == 0)
			return gm.GetEquip(number);
		else
			return mugensinEquip[number];
	}
	
	/// <summary>
	/// Reads gm on every call rather than the value cached in Awake.
	/// </summary>
	public int GetMugensinFlag()
	{
		return gm.GetMugensinFlag();
	}
}
