	/*
	 * Drives one countdown enemy. Each frame Update takes the remaining time from timeSave + timer
	 * - Time.time and swaps through four materials. When the time runs out it spawns bomb_prefab,
	 * calls pm.BombDamage once or twice, and destroys itself. SetHP, SetTimer and SetMove set hp,
	 * the lifetime and a movement path. The movement is timed from the same timeSave recorded in
	 * Start, so the move and the countdown share one clock, and the path starts from the position
	 * held at Start. OnTriggerEnter takes medal value off hp, and in the last 7.5 seconds an x
	 * shake is added on top of the path position.
	 */
	using UnityEngine;
	
	public class KyougyoAttack : MonoBehaviour {
	    public Transform bomb_prefab;
	    public Transform hit_mark;
	    private PlayManager pm;
	    private SEManager seRef;
	
	    /// <summary>
	    /// Lifetime in seconds, counted from timeSave; SetTimer replaces it.
	    /// </summary>
	    private float timer = 15f;
	    private float timeSave;
	
		public Material texture_01;
	    public Material texture_02;
	    public Material texture_03;
	    public Material texture_04;
	
		private Vector3 origin;
		private int moveType;     // 0 = 移動済み，1 = 等速移動，2 = 放物線移動
		private float moveTime;
		private Vector3 moveTarget;
		/// <summary>
		/// Any nonzero value makes expiry call BombDamage a second time.
		/// </summary>
		public int attackTwice;	// 1 = 二回攻撃
		/// <summary>
		/// Defaults to 1, so any medal kills it unless SetHP raises it.
		/// </summary>
		private int hp = 1;
		
	    /// <summary>
	    /// Holds the path position without the shake, so the shake offset is applied to it fresh
	    /// each frame and never builds up.
	    /// </summary>
	    private Vector3 nowPos;
		/// <summary>
		/// Depth limit for the pull toward the player in move types 3 and above.
		/// </summary>
		private float zPos = 3f;
		
		private float specialMoveTimer;
		private int specialMoveType;
		private float angle;	// 移動方向
		
	
	    void Start () {
	        timeSave = Time.time;
			origin = transform.position;
	        pm = GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
	        seRef = GameObject.FindWithTag("SEManager").GetComponent<SEManager>();
			
			nowPos = origin;
	    }
	
	    void Update () {
	        // 時間切れ
	        if(timeSave + timer - Time.time < 0)
	        {
	            Vector3 pos = transform.position;
	            Quaternion rot = Quaternion.identity;
	            Instantiate(bomb_prefab, pos, rot);
	            pm.BombDamage();
				if(attackTwice != 0)
				{
					pm.BombDamage();
				}
	            Destroy(gameObject);
	        }
	        else if(timeSave + timer - Time.time < 2.5f)
	        {
	            // With the default timer of 15, texture_01 shows for the first 7.5 s, texture_02
	            // until 10 s, texture_03 until 12.5 s and texture_04 for the rest.
	            renderer.material = texture_04;
	        }
	        else if(timeSave + timer - Time.time < 5.0f)
	        {
	            renderer.material = texture_03;
	        }
	        else if(timeSave + timer - Time.time < 7.5f)
	        {
	            renderer.material = texture_02;
	        }
	        else renderer.material = texture_01;
			
			// 移動
			if(moveType > 0)
			{
				if(moveType == 1)	// Xが移動先で止まる(等速移動)
				{
					// 移動終了
					if(Time.time - timeSave >= moveTime)
					{
						transform.position = moveTarget;
						nowPos = moveTarget;
						moveType = 0;
					}
					else
					{
						// Sine ease-out: halfway through moveTime, m = sin(π/4) ≈ 0.71, so the
						// enemy has covered 71% of the distance.
						float m = (Time.time - timeSave) / moveTime;
						m = Mathf.Sin(m * Mathf.PI/2);
						nowPos.x = origin.x * (1-m) + moveTarget.x * m;
						nowPos.y = origin.y * (1-m) + moveTarget.y * m;
						nowPos.z = origin.z * (1-m) + moveTarget.z * m;
						transform.position = nowPos;
					}
				}
				else if(moveType == 2)	// 最大移動Z-5の明示的放物線
				{
					if(Time.time - timeSave >= moveTime)
					{
						transform.position = moveTarget;
						nowPos = moveTarget;
						moveType = 0;
					}
					else
					{
						// Linear in all axes, minus a z arc of 5·sin(mπ): the arc is 0 at both
						// ends and 5 units at m = 0.5.
						float m = (Time.time - timeSave) / moveTime;
						nowPos.x = origin.x * (1-m) + moveTarget.x * m;
						nowPos.y = origin.y * (1-m) + moveTarget.y * m;
						nowPos.z = origin.z * (1-m) + moveTarget.z * m - 5*Mathf.Sin(m*Mathf.PI);
						transform.position = nowPos;
					}
				}
				else if(moveType >= 3)	// Zが直線移動
				{
					// 引き寄せ
					Vector3 m3 = moveTarget;
					
					// 到着先がプレイヤーよりかなり下
					if(moveTarget.y < -6.5f)
					{
						// This y clamp and the z values below depend only on y, so recomputing
						// them every frame always gives the same target. The first-phase arc lands
						// on this adjusted z.
						moveTarget.y = -6.5f;
					}
					if(moveTarget.y >= -3)
					{
						// Example: a target y of 1 with zPos 3 gives z = 2.5 + 4/4 = 3.5, which is
						// clamped to 3.
						m3.y = -3;
						m3.z = zPos - 0.5f;
						moveTarget.z = m3.z + (moveTarget.y + 3)/4;
						if(moveTarget.z > zPos)
						{
							moveTarget.z = zPos;
						}
					}
					else if(moveTarget.x < -7 || moveTarget.x > 7)
					{
						m3.y = -6.5f;
						m3.z = zPos - 1;
						moveTarget.z = m3.z + (moveTarget.y + 6.5f)/7;
						if(moveTarget.z > zPos - 0.5f)
						{
							moveTarget.z = zPos - 0.5f;
						}
					}
					else
					{
						m3.y = -6.5f;
						m3.z = -2.5f;
						// Example: a target y of -3 gives z = -2.5 + 3.5/3.5 = -1.5.
						moveTarget.z = m3.z + (moveTarget.y + 6.5f)/3.5f;
					}
					
					// 移動開始
					if(Time.time - timeSave >= moveTime)
					{
						// This runs from 0 on arrival to 1 at expiry, so the enemy reaches m3 just
						// as the countdown ends.
						float m2 = (Time.time - timeSave - moveTime) / (timer - moveTime);
						if(moveType == 3)
						{
							nowPos.x = moveTarget.x * (1-m2) + m3.x * m2;
							nowPos.y = moveTarget.y * (1-m2) + m3.y * m2;
						}
						else
						{
							// ランダム演出
							if(specialMoveType == 0)
							{
								// Random.Range with ints excludes its upper bound, so the result
								// is 1..n. moveType 4 always gives pattern 1, and moveType 8 or
								// more can give any of 1–5.
								int n = moveType - 3;
								if(n > 5) n = 5;
								specialMoveType = Random.Range(0,n) + 1;
								specialMoveTimer = 0;
							}
							else specialMoveTimer += Time.deltaTime;
							
							if(specialMoveType == 1)	// 縦横
							{
								nowPos.x = moveTarget.x * (1-m2) + m3.x * m2 + 
									Mathf.Sin(specialMoveTimer * Mathf.PI) * 2;
								nowPos.y = moveTarget.y * (1-m2) + m3.y * m2;
							}
							else if(specialMoveType == 2)	// 横縦
							{
								nowPos.x = moveTarget.x * (1-m2) + m3.x * m2;
								nowPos.y = moveTarget.y * (1-m2) + m3.y * m2 + 
									Mathf.Sin(specialMoveTimer * Mathf.PI) * 2;
							}
							else if(specialMoveType == 3)	// 横横縦
							{
								nowPos.x = moveTarget.x * (1-m2) + m3.x * m2 +
									Mathf.Sin(specialMoveTimer * Mathf.PI * 3) * 2;
								nowPos.y = moveTarget.y * (1-m2) + m3.y * m2 + 
									 Mathf.Sin(specialMoveTimer * Mathf.PI) * 2;
							}
							else if(specialMoveType == 4)	// 半径2の円
							{
								// The circle radius grows from 0 to 2 over the first two seconds.
								float plus = specialMoveTimer;
								if(plus > 2) plus = 2;
								nowPos.x = moveTarget.x * (1-m2) + m3.x * m2 + 
									Mathf.Cos(specialMoveTimer * Mathf.PI * 2) * plus;
								nowPos.y = moveTarget.y * (1-m2) + m3.y * m2 + 
									Mathf.Sin(specialMoveTimer * Mathf.PI * 2) * plus;
							}
							else // ランダムウォーク
							{
								// Every 1.5 s it picks a new heading toward a random point with x
								// in [-1, 1] and y in [-1, 0] and moves 2 units per second. Here x
								// and y ignore m2, and only z follows the pull.
								if(specialMoveTimer >= 0)
								{
									specialMoveTimer -= 1.5f;
									angle = Mathf.Atan2(Random.Range(-1f,0f) - transform.position.y,
										Random.Range(-1f,1f) - transform.position.x);
								}
								nowPos.x = nowPos.x + Mathf.Cos(angle) * Time.deltaTime*2;
								nowPos.y = nowPos.y + Mathf.Sin(angle) * Time.deltaTime*2;
							}	
						}
						nowPos.z = moveTarget.z * (1-m2) + m3.z * m2;
						transform.position = nowPos;
					}
					else
					{
						float m = (Time.time - timeSave) / moveTime;
						nowPos.x = origin.x * (1-m) + moveTarget.x * m;
						nowPos.y = origin.y * (1-m) + moveTarget.y * m;
						nowPos.z = origin.z * (1-m) + moveTarget.z * m - 5*Mathf.Sin(m*Mathf.PI);
						transform.position = nowPos;
					}
				}
			}
			
			// 残り時間が少なくなったら揺らす
			if(timeSave + timer - Time.time < 7.5f)
			{
				// Amplitude grows with the square of the time since the 7.5 s mark. At expiry it
				// is (7.5·0.5)²·0.01 ≈ 0.14, oscillating at 80 rad/s.
				transform.position = new Vector3(nowPos.x + Mathf.Sin(Time.time * 80) * 
					Mathf.Pow((7.5f - (timeSave + timer - Time.time)) * 0.5f, 2) * 0.01f,
					transform.position.y,
					transform.position.z);
			}
	    }
	    
	    void OnTriggerEnter (Collider other) {
			int damage = 0;
	        // Medals are told apart by their clone names; any other collider deals 0 damage and is
	        // ignored.
	        if(other.gameObject.name == "Medal S Prefab(Clone)")
	        {
	            damage = 1;
	        }
	        else if(other.gameObject.name == "Medal G Prefab(Clone)")
	        {
	            damage = 5;
	        }
	        else if(other.gameObject.name == "Medal P Prefab(Clone)")
	        {
	            damage = 25;
	        }
	        else if(other.gameObject.name == "Medal R Prefab(Clone)")
	        {
	            damage = 125;
	        }
	        
			if(damage > 0)
	        {
	            // Random.Range(0, 10) gives 0–9, so one of the sound effects 5–14 plays.
	            int m = Random.Range(0, 10);
	            seRef.PlaySE(5 + m);
	            Destroy(other.gameObject);
	            Instantiate(hit_mark, transform.position, Quaternion.identity);
				// hp can go below zero; any value at or under zero destroys the enemy.
				hp -= damage;
				if(hp <= 0)
				{
		            Destroy(gameObject);
				}
	        }
	    }
		
		/*------------------------
		-- 引数の情報をセットする
		------------------------*/
		public void SetHP(int param)
		{
			hp = param;
		}
		
		public void SetTimer(float param)
		{
			timer = param;
		}
		
		/// <summary>
		/// Type 0 leaves the enemy where it is. The elapsed time is measured from the time recorded
		/// in Start.
		/// </summary>
		public void SetMove(int type, float time, Vector3 targetPos)
		{
			moveType = type;
			moveTime = time;
			moveTarget = targetPos;
		}
	}
