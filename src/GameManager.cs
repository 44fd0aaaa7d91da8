/*
 * Holds save data in an object that survives scene loads, and each setter writes its PlayerPrefs
 * key at once. Awake loads the keys, or writes defaults on the first run, and then rebuilds the
 * price and condition tables. Start finds the tagged BGMManager and SEManager; the volume setters
 * and SetMugensinFlag use them, so they need Start to have run. While the recording flag is set,
 * playTime grows and is saved every frame.
 */
using UnityEngine;

public class GameManager : MonoBehaviour 
{
	public enum RECORDKIND { SCORE }	//記録0、クリアタイム

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install reads 0 here and gets
	/// defaults.
	/// </summary>
	int initialized;
	int score;//はじめに持っているスコア
	int[] buy = new int[24];
	int[] equip = new int[24];
	float playTime;//総プレイ時間
	int maxRank;
	float bgmVolume;
	float seVolume;
	int motikomiType;
	int motikomiMaisuu;
	int renzokuType;
	int mugensinMaxRank;
	int kaisisindo;
	int timeFlag;

	int scoreTemp;
	/// <summary>
	/// Index 0 keeps the smallest value, indexes 1 and 2 the largest, and indexes 3 to 7 running
	/// totals; see UpdateRecord.
	/// </summary>
	int[] record = new int[8];
	int mugensinFlag;

	BGMManager bgm;
	SEManager se;

	int[] password = new int[10];
	int selectEquip;
	int[] price = new int[24];
	int[] condition = new int[24];

	/// <summary>
	/// Resets every persisted field and writes all keys. Items 0 and 6 start owned and equipped, as
	/// the defaults of the first two equip groups.
	/// </summary>
	void SaveDataInitialize () {
		initialized = 1;
		score = 100;
		playTime = 0;
		maxRank = 0;
		for (int i = 0; i < buy.Length; i++)
		{
			buy[i] = 0;
		}
		for (int i = 0; i < equip.Length; i++)
		{
			equip[i] = 0;
		}
		for (int i = 0; i < password.Length; i++)
		{
			password[i] = 0;
		}
		buy [0] = 1;
		equip [0] = 1;
		buy [6] = 1;
		equip [6] = 1;
		bgmVolume = 0.5f;
		seVolume = 1.0f;
		motikomiType = 0;
		motikomiMaisuu = 100;
		renzokuType = 0;
		kaisisindo = 0;
		mugensinMaxRank = 0;
		// Record 0 must start high, because UpdateRecord only accepts a positive value below it,
		// and a start of 0 would block every update.
		record [0] = 360000;
		for (int i = 1; i < record.Length; i++) {
			record [i] = 0;
		}
		PlayerPrefs.SetInt ("initialized", initialized );
		PlayerPrefs.SetInt ("score", score );
		PlayerPrefs.SetFloat ("playTime", playTime );
		PlayerPrefs.SetInt ("maxRank", maxRank );
		PlayerPrefs.SetFloat ("bgmVolume", bgmVolume);
		PlayerPrefs.SetFloat ("seVolume", seVolume);
		PlayerPrefs.SetInt ("motikomiType", motikomiType);
		PlayerPrefs.SetInt ("motikomiMaisuu", motikomiMaisuu);
		PlayerPrefs.SetInt ("renzokuType", renzokuType);
		PlayerPrefs.SetInt ("kaisisindo", kaisisindo);
		PlayerPrefs.SetInt ("mugensinMaxRank", mugensinMaxRank);
		for (int i = 0; i < buy.Length; i++) {
			PlayerPrefs.SetInt ("buy" + i, buy [i]);
		}
		for (int i = 0; i < equip.Length; i++) {
			PlayerPrefs.SetInt ("equip" + i, equip [i]);
		}
		for (int i = 0; i < record.Length; i++) {
			PlayerPrefs.SetInt ("record" + i, record [i]);
		}
		for (int i = 0; i < password.Length; i++) {
			PlayerPrefs.SetInt ("password" + i, password [i]);
		}
	}

	void Awake () {
		DontDestroyOnLoad (gameObject);//ゲーム最初に立ち上がったゲームマネージャーを、シーンを移動する際に削除しないように設定
		initialized = PlayerPrefs.GetInt ("initialized");//変数に保存した情報を取得
		if (initialized == 0) {
			SaveDataInitialize();//初期値設定など行うスクリプトを走らせる
		} else {
			score = PlayerPrefs.GetInt ("score");//変数に保存した情報を取得
			playTime = PlayerPrefs.GetFloat ("playTime");
			maxRank = PlayerPrefs.GetInt ("maxRank");
			bgmVolume = PlayerPrefs.GetFloat ("bgmVolume");
			seVolume = PlayerPrefs.GetFloat ("seVolume");
			motikomiType = PlayerPrefs.GetInt ("motikomiType");
			motikomiMaisuu = PlayerPrefs.GetInt ("motikomiMaisuu");
			renzokuType = PlayerPrefs.GetInt ("renzokuType");
			kaisisindo = PlayerPrefs.GetInt ("kaisisindo");
			mugensinMaxRank = PlayerPrefs.GetInt ("mugensinMaxRank");
			for (int i = 0; i < buy.Length; i++) {
				buy [i] = PlayerPrefs.GetInt ("buy" + i);
			}
			for (int i = 0; i < equip.Length; i++) {
				equip [i] = PlayerPrefs.GetInt ("equip" + i);
			}
			for (int i = 0; i < record.Length; i++) {
				record [i] = PlayerPrefs.GetInt ("record" + i);
			}
			for (int i = 0; i < password.Length; i++) {
				password [i] = PlayerPrefs.GetInt ("password" + i);
			}
			// Repairs a saved record 0 of 0 or less for the same reason.
			if (record [0] <= 0) {
				record [0] = 360000;
				PlayerPrefs.SetInt ("record" + 0, record [0]);
			}
		}
		timeFlag = 0;
		selectEquip = -1;
		// The price and condition tables are rebuilt on each Awake rather than saved. Most
		// condition entries name the previous index in their group (8 → 7), with -1 at group
		// starts and -100 at 23.
		price[0] = 0;price[1] = 250;price[2] = 800;price[3] = 2400;price[4] = 6000;price[5] = 14000;
		price[6] = 0;price[7] = 3000;price[8] = 6000;price[9] = 12000;price[10] = 20000;price[11] = 30000;
		price[12] = 500;price[13] = 2000;price[14] = 8000;
		price[15] = 1000;
		price[16] = 400;
		price[17] = 700;
		price[18] = 1200;
		price[19] = 2000;
		price[20] = 5000;
		price[21] = 18000;
		price[22] = 50000;
		price[23] = 500000;
		condition[0] = -1;condition[1] = -1;condition[2] = 1;condition[3] = 2;condition[4] = 3;condition[5] = 4;
		condition[6] = -1;condition[7] = -1;condition[8] = 7;condition[9] = 8;condition[10] = 9;condition[11] = 10;
		condition[12] =-1;condition[13] = 12;condition[14] = 13;
		condition[15] = -1;
		condition[16] = -1;condition[17] = 16;condition[18] = 17;condition[19]= 18;condition[20] = 19;condition[21] = 20;
		condition[22] = 21;
		condition[23] = -100;
	}

	void Start () {
		bgm = GameObject.FindWithTag ("BGMManager").GetComponent<BGMManager> ();//ゲームシーンに移動する際でもBGMが再生されるように、GameMangaのスクリプトから再生するように書いている。
		bgm.SetVolume (bgmVolume);
		se = GameObject.FindWithTag ("SEManager").GetComponent<SEManager> ();//ゲームシーンに移動する際でもSeが再生されるように、GameMangaのスクリプトから再生するように書いている。
		se.SetVolume (seVolume);
	}

	void Update () {
		// timeFlag is set through PlayTimeRecording.
		if (timeFlag != 0) {
			playTime += Time.deltaTime;
			PlayerPrefs.SetFloat ("playTime", playTime);
		}
	}

	//以下はGetter、Setterなので解説省略。
	public void SetScore(int param)
	{
		score = param;
		PlayerPrefs.SetInt ("score", score);
	}

	public void PlayTimeRecording(int flag)
	{
		timeFlag = flag;
	}

	public float GetPlayTime()
	{
		return playTime;
	}

	public int GetScore(){
		return score;
	}

	public void SetMaxRank(int rank)
	{
		maxRank = rank;
		PlayerPrefs.SetInt ("maxRank", maxRank);
	}

	public int GetMaxRank(){
		return maxRank;
	}

	public void SetBuy(int number, int flag)
	{
		buy[number] = flag;
		PlayerPrefs.SetInt ("buy" + number, buy [number]);
	}

	public int GetBuy(int number){
		return buy[number];
	}

	/// <summary>
	/// Indexes 0–5 and 6–11 are exclusive groups with a fallback, so SetEquip(3,0) leaves only
	/// equip[0] on. Indexes 12–14 are exclusive but can all be off, and 15 and up are set on their
	/// own. The whole array is saved afterward.
	/// </summary>
	public void SetEquip(int number, int flag){
		if (number >= 0 && number < 6) {
			for (int i = 0; i < 6; i++) {
				equip [i] = 0;
			}
			if (flag != 0) {
				equip [number] = 1;
			} else {
				equip [0] = 1;
			}
		} else if (number >= 6 && number < 12) {
			for (int i = 6; i < 12; i++) {
				equip [i] = 0;
			}
			if (flag != 0) {
				equip [number] = 1;
			} else {
				equip [6] = 1;
			}
		} else if (number >= 12 && number < 15) {
			for (int i = 12; i < 15; i++) {
				equip [i] = 0;
			}
			equip [number] = flag;
		} else {
			equip [number] = flag;
		}
		for (int i = 0; i < equip.Length; i++) {
			PlayerPrefs.SetInt ("equip" + i, equip [i]);
		}
	}

	public int GetEquip(int number){
		return equip[number];
	}

	public void SetBGMVolume(float param)
	{
		bgmVolume = param;
		PlayerPrefs.SetFloat ("bgmVolume", bgmVolume );
		bgm.SetVolume (bgmVolume);
	}

	public float GetBGMVolume(){
		return bgmVolume;
	}
	
	public void SetSEVolume(float param)
	{
		seVolume = param;
		PlayerPrefs.SetFloat ("seVolume", seVolume );
		se.SetVolume (seVolume);
	}

	public float GetSEVolume(){
		return seVolume;
	}

	public void SetMotikomiType(int param)
	{
		motikomiType = param;
		PlayerPrefs.SetInt ("motikomiType", motikomiType);
	}

	public int GetMotikomiType(){
		return motikomiType;
	}

	public void SetMotikomiMaisuu(int param)
	{
		motikomiMaisuu = param;
		// The minimum is applied first and the score cap second, so with a score of 60 a request
		// for 500 becomes 100 and then 60.
		if (motikomiMaisuu < 100) {
			motikomiMaisuu = 100;
		}
		if (motikomiMaisuu > score) {
			motikomiMaisuu = score;
		}
		PlayerPrefs.SetInt ("motikomiMaisuu", motikomiMaisuu);
	}

	public int GetMotikomiMaisuu(){
		return motikomiMaisuu;
	}

	public void SetSelectEquip(int param)
	{
		selectEquip = param;
	}

	public int GetSelectEquip(){
		return selectEquip;
	}

	public int GetPrice(int number)
	{
		return price[number];
	}

	public int GetCondition(int number){
		return condition[number];
	}

	public int GetRecord(int number){
		return record[number];
	}

	//全記録を管理している。recordの値を引数paramに変更。引数numberは記録の種類。
	public void UpdateRecord(int number, int param){
		// Record 0 keeps the smallest positive value, records 1–2 keep the maximum, and records
		// 3–7 add positive amounts. Other numbers are ignored.
		if (number == 0) {
			if (param < record[number] && param > 0) {
				record[number] = param;
				PlayerPrefs.SetInt ("record" + number, record [number]);
			}
		} else if (number == 1 || number == 2) {
			if (param > record[number]) {
				record [number] = param;
				PlayerPrefs.SetInt ("record" + number, record [number]);
			}
		} else if (number >= 3 && number <= 7) {
			if (param > 0) {
				record [number] += param;
				PlayerPrefs.SetInt ("record" + number, record [number]);
			}
		}
	}

	public void SaveDataInitialize_Public()
	{
		SaveDataInitialize ();
	}

	public void SetMugensinFlag(int param)//0はノーマル、1は気絶魚釣りG突入時に渡される値
	{
		// Not saved; 0 selects BGM track 0 and any other value selects track 11.
		mugensinFlag = param;
		if (mugensinFlag == 0) {
			bgm.PlayBGM (0);
		} else {
			bgm.PlayBGM (11);
		}
	}

	public int GetMugensinFlag(){
		return mugensinFlag;
	}

	public void SetMugensinMaxRank(int param){
		// Only ever raises the stored value.
		if (param > mugensinMaxRank) {
			mugensinMaxRank = param;
			PlayerPrefs.SetInt ("mugensinMaxRank", mugensinMaxRank);
		}
	}

	public int GetMugensinMaxRank(){
		return mugensinMaxRank;
	}

	public void SetPassword(int number, int param){
		password [number] = param;
		PlayerPrefs.SetInt ("password" + number, password[number]);
	}

	/// <summary>
	/// Reads PlayerPrefs rather than the array, which agree because SetPassword writes both.
	/// GetKaisisindo works the same way.
	/// </summary>
	public int GetPassword(int number){
		return PlayerPrefs.GetInt ("password" + number);
	}

	public void SetRenzokuType(int param){
		renzokuType = param;
		PlayerPrefs.SetInt ("renzokuType", renzokuType);
	}

	public int GetRenzokuType(){
		return renzokuType;
	}

	public void SetKaisisindo(int param){
		kaisisindo = param;
		PlayerPrefs.SetInt ("kaisisindo", kaisisindo);
	}

	public int GetKaisisindo(){
		return PlayerPrefs.GetInt ("kaisisindo");
	}
}
