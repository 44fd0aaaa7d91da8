/*
 * Runs one boss tied to a rank. When the play manager's emerge flag is 2 and the rank matches, it
 * enters from one side and crosses at a random speed; past the far edge it sets the flag to 1 and
 * switches sides for the next pass. Each pass fires one volley of projectiles at a chosen x,
 * patterned by attack rank, plus large shots at high mugensin rank. Medal hits lower the shared
 * HP. At zero it grants a bonus, clears all attacks, advances the rank, resets HP and oxygen, then
 * sinks until Initialize returns it to its origin.
 */
using UnityEngine;

public class Kyougyo : MonoBehaviour {
	
	public GameObject refObj;
	public int kyougyoRank;
	public Transform attackPrefab;
	public Transform attackPrefabBig;
	public Transform hit_mark;
	public Transform dead_effect;
	
	/// <summary>
	/// 0 enters at the left moving right, 1 enters at the right moving left. It toggles after each
	/// finished pass, and Initialize resets it to 0.
	/// </summary>
	private int l_r;
	private int remain_bonus;
	/// <summary>
	/// 0 idle, 1 fire point to choose, 2 waiting to reach that point; set to 1 on each entry.
	/// </summary>
	private int attack_flag;
	private const float zOffset = -2.5f;
	private const float xOffsetEmerge = -25;
	private const float zPos = 3f;

	private PlayManager pm;
	private SEManager seRef;
	private BonusSpawner bs;
	
	/// <summary>
	/// Index of the last hit sound, kept so the same sound is not picked twice in a row.
	/// </summary>
	private int soundNum;
	/// <summary>
	/// X position at which the current volley fires.
	/// </summary>
	private float attackMem;
	private int emerging;
	private int deadFlag;
	/// <summary>
	/// Pattern used for the volley; attackSave holds the previous random pick, so rank 7 never
	/// repeats a pattern back to back.
	/// </summary>
	private int attackRank;
	private int attackSave;
	private float xVel;
	private Vector3 origin;
	/// <summary>
	/// Budget for hit marks: it decays by 50 per second, each mark adds 1, and marks spawn only
	/// while it is below 50.
	/// </summary>
	private float hitMarkPermit;
	
	/// <summary>
	/// Restores the state for a fresh entry. Start calls it after recording the origin, and Update
	/// calls it once the body has sunk below y -20.
	/// </summary>
	void Initialize(){
		hitMarkPermit = 0f;
		l_r = 0;
		collider.enabled = true;
		attack_flag = 0;
		soundNum = -1;
		emerging = 0;
		deadFlag = 0;
		l_r = 0;
		attackRank = kyougyoRank;
		attackSave = -1;
		transform.position = origin;
	}
	
	void Start () {
		pm = GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>();
		seRef = GameObject.FindWithTag("SEManager").GetComponent<SEManager>();
		bs = refObj.GetComponent<BonusSpawner>();
		
		// The origin must be captured before Initialize, which moves the body there.
		origin = transform.position;
		Initialize();
	}
	
	void Update () {
		Vector3 tmp = transform.position;
		
		Quaternion q = Quaternion.AngleAxis(90, Vector3.right);	
		
		hitMarkPermit -= Time.deltaTime*50;
		if(hitMarkPermit < 0){
			hitMarkPermit = 0;
		}
		
		if(deadFlag == 0){
			// A flag of 0 cancels any pass and pending volley in progress.
			if(pm.GetEmergeFlag() == 0){
				attack_flag = 0;
				emerging = 0;
			}
			
			if(emerging == 0 && pm.GetEmergeFlag() == 2 && pm.GetRank() == kyougyoRank){
				if(l_r == 0){
					// Entry is at x -25 or +25 with a speed of 2.5 to 3.5 toward the far side. The
					// exit lies past ±30, so a pass covers 55 units in about 16 to 22 seconds.
					transform.position = new Vector3(xOffsetEmerge, -7.5f, zOffset);
					xVel = Random.Range(2.5f, 3.5f);
				}else{
					transform.position = new Vector3(xOffsetEmerge*-1f, -7.5f, zOffset);
					xVel = Random.Range(-3.5f, -2.5f);
				}
				seRef.PlaySE(27);
				attack_flag = 1;
				emerging = 1;
			}
			
			if(emerging == 1){
				if(l_r == 0){
					if(transform.position.x >= 30){
						// Flag 1 no longer matches the entry test for 2, so the boss waits until
						// the play manager sets 2 again.
						pm.SetEmergeFlag(1);
						emerging = 0;
						l_r = 1;
					}else{
						transform.Translate(new Vector3(xVel*Time.deltaTime, 0f, 0f));
					}
				}else{
					if(transform.position.x <= -30){
						pm.SetEmergeFlag(1);
						emerging = 0;
						l_r = 0;
					}else{
						transform.Translate(new Vector3(xVel*Time.deltaTime, 0f, 0f));
					}
				}
			}
		}
		
		if(deadFlag == 1){
			// Sinks at 1 unit per second; Initialize runs at y -20.
			transform.Translate(0f, -1f*Time.deltaTime, 0f);
			if(transform.position.y <= -20){
				Initialize();
			}
		}
		
		if(pm.GetRank() == kyougyoRank){
			if(attack_flag == 1){
				// At rank 7, HP above 60% uses pattern 7 and HP between 20% and 60% picks a random
				// pattern from 0 to 6. Below that it returns to 7, whose low-HP branch fires 100
				// shots. With max 1000: HP 700 gives 7, HP 500 random, HP 150 gives 7 again.
				if(kyougyoRank == 7){
					if(pm.GetKyougyoNowHP() > pm.GetKyougyoMaxHP()*60/100){
						attackRank = kyougyoRank;
					}else if(pm.GetKyougyoNowHP() > pm.GetKyougyoMaxHP()*20/100){
						attackRank = Random.Range(0, 7);
						if(attackSave == attackRank){
							// A repeated pick steps to the next pattern, wrapping, so 6 twice
							// becomes 0.
							attackRank = (attackRank + 1)%7;
						}
						attackSave = attackRank;
					}else{
						attackRank = kyougyoRank;
					}
				}else{
					attackRank = kyougyoRank;
				}
				
				
				// Every range lies within ±7.65, well inside the -25 to 30 path, so the fire point
				// is always reached. Patterns 2 and 3 fire on the half of the screen the boss
				// entered from.
				if(attackRank == 0){
					attackMem = Random.Range(-5f, 5f);
				}else if(attackRank == 1){
					attackMem = Random.Range(-4f, 4f);
				}else if(attackRank == 2){
					if(l_r == 0){
						attackMem = -7.65f;
					}else{
						attackMem = 7.65f;
					}
				}else if(attackRank == 3){
					if(l_r == 0){
						attackMem = Random.Range(-5f, -2f);
					}else{
						attackMem = Random.Range(2f, 5f);
					}
				}else if(attackRank == 4){
					attackMem = Random.Range(-2f, 2f);
				}else if(attackRank == 5){
					attackMem = Random.Range(-4f, 4f);
				}else if(attackRank == 6){
					attackMem = Random.Range(-5f, 5f);
				}else if(attackRank == 7){
					attackMem = Random.Range(-4f, 4f);
				}
				attack_flag = 2;
			}
			
			if(attack_flag == 2){
				// Fires once the boss passes attackMem in its direction of travel. attack_flag
				// then returns to 0, so each entry fires a single volley.
				if((l_r == 0 && transform.position.x >= attackMem) || (l_r == 1 && transform.position.x <= attackMem)){
					seRef.PlaySE(43);
					if(attackRank == 0){
						Transform p = Instantiate(attackPrefab, tmp, q) as Transform;
						if(p != null){
							KyougyoAttack ka = p.GetComponent<KyougyoAttack>();
							// Each projectile's HP comes from the play manager keyed by boss rank
							// and pattern, and each gets a 15 s timer.
							ka.SetHP(pm.GetBakuraiHP(kyougyoRank, attackRank));
							ka.SetMove(1, 1f, new Vector3(tmp.x, tmp.y+1, tmp.z));
							ka.SetTimer(15f);
						}
					}else if(attackRank == 1){
						for(int i=0; i<3; i++){
							Transform p = Instantiate(attackPrefab, tmp, q) as Transform;
							if(p != null){
								KyougyoAttack ka = p.GetComponent<KyougyoAttack>();
								ka.SetHP(pm.GetBakuraiHP(kyougyoRank, attackRank));
								ka.SetTimer(15f);
								// i-1 spreads the three targets to offsets -2, 0 and +2.
								ka.SetMove(1, 1f, new Vector3(tmp.x+(i-1)*2, tmp.y+1, tmp.z));
							}
						}
					}else if(attackRank == 2){
						for(int i=0; i<3; i++){
							Transform p = Instantiate(attackPrefab, tmp, q) as Transform;
							if(p != null){
								KyougyoAttack ka = p.GetComponent<KyougyoAttack>();
								ka.SetHP(pm.GetBakuraiHP(kyougyoRank, attackRank));
								ka.SetTimer(15f);
								if(i == 0){
									ka.SetMove(1, 1f, new Vector3(Random.Range(-5f, 5f), tmp.y+1, tmp.z));
								}else{
									// The second and third shots stack above the boss at y+3 and
									// y+4.5.
									ka.SetMove(1, 1f, new Vector3(tmp.x, tmp.y+3+(i-1)*1.5f, zPos));	
								}
							}
						}
					}else if(attackRank == 3){
						for(int i=0; i<5; i++){
							Transform p = Instantiate(attackPrefab, tmp, q) as Transform;
							if(p != null){
								KyougyoAttack ka = p.GetComponent<KyougyoAttack>();
								ka.SetHP(pm.GetBakuraiHP(kyougyoRank, attackRank));
								ka.SetTimer(15f);
								if(i>0){
									if(l_r == 0){
										// Four shots climb diagonally toward the direction of
										// travel in 1.5 steps, above a first shot aimed just over
										// the boss.
										ka.SetMove(3, 1f, new Vector3(tmp.x+i*1.5f, tmp.y+i*1.5f, zPos));
									}else{
										ka.SetMove(3, 1f, new Vector3(tmp.x+i*-1.5f, tmp.y+i*1.5f, zPos));
									}
								}else{
									ka.SetMove(1, 1f, new Vector3(tmp.x, tmp.y+1, tmp.z));
								}
							}
						}
					}else if(attackRank == 4){
						for(int i=0; i<5; i++){
							Transform p = Instantiate(attackPrefab, tmp, q) as Transform;
							if(p != null){
								KyougyoAttack ka = p.GetComponent<KyougyoAttack>();
								ka.SetHP(pm.GetBakuraiHP(kyougyoRank, attackRank));
								ka.SetTimer(15f);
								// i=1 aims straight up; i=0 and 2 go to x-5 and x+5; i=3 and 4 go
								// to fixed x -7.5 and +7.5 at random extra height.
								if(i == 1){
									ka.SetMove(1, 1f, new Vector3(tmp.x, tmp.y+1, tmp.z));
								}else if(i <= 2){
									ka.SetMove(3, 1f, new Vector3(tmp.x+(i-1)*5, tmp.y+1, tmp.z));
								}else{
									ka.SetMove(3, 1f, new Vector3(7.5f*((i-3)*2-1), tmp.y+3+Random.Range(0f, 1.5f), zPos));
								}
							}
						}
					}else if(attackRank == 5){
						for(int i=0; i<6; i++){
							Transform p = Instantiate(attackPrefab, tmp, q) as Transform;
							if(p != null){
								KyougyoAttack ka = p.GetComponent<KyougyoAttack>();
								ka.SetHP(pm.GetBakuraiHP(kyougyoRank, attackRank));
								ka.SetTimer(15f);
								if(i>0){
									float f = Random.Range(4f, 8f);
									// i from 1 to 5 gives x offsets -3, -1.5, 0, 1.5 and 3 at
									// random heights of 4 to 8.
									ka.SetMove(3, 1f, new Vector3(tmp.x+(i-3)*1.5f, tmp.y+f, zPos));
								}else{
									ka.SetMove(1, 1f, new Vector3(tmp.x, tmp.y+1, tmp.z));
								}
							}
						}
					}else if(attackRank == 6){
						// Above half HP, six shots form a triangle reaching y+7; otherwise eight
						// form a wider one reaching y+10.
						if(pm.GetKyougyoNowHP() > pm.GetKyougyoMaxHP()/2){
							for(int i=0; i<6; i++){
								Transform p = Instantiate(attackPrefab, tmp, q) as Transform;
								if(p != null){
									KyougyoAttack ka = p.GetComponent<KyougyoAttack>();
									ka.SetHP(pm.GetBakuraiHP(kyougyoRank, attackRank));
									ka.SetTimer(15f);
									if(i == 0){
										ka.SetMove(1, 1f, new Vector3(tmp.x, tmp.y+1, tmp.z));
									}else if(i == 1){
										ka.SetMove(3, 1f, new Vector3(tmp.x-3, tmp.y+1, tmp.z));
									}else if(i == 2){
										ka.SetMove(3, 1f, new Vector3(tmp.x+3, tmp.y+1, tmp.z));
									}else if(i == 3){
										ka.SetMove(3, 1f, new Vector3(tmp.x-1.5f, tmp.y+4, zPos));
									}else if(i == 4){
										ka.SetMove(3, 1f, new Vector3(tmp.x+1.5f, tmp.y+4, zPos));
									}else if(i == 5){
										ka.SetMove(3, 1f, new Vector3(tmp.x, tmp.y+7, zPos));
									}
								}
							}
						}else{
							for(int i=0; i<8; i++){
								Transform p = Instantiate(attackPrefab, tmp, q) as Transform;
								if(p != null){
									KyougyoAttack ka = p.GetComponent<KyougyoAttack>();
									ka.SetHP(pm.GetBakuraiHP(kyougyoRank, attackRank));
									ka.SetTimer(15f);
									if(i == 0){
										ka.SetMove(1, 1f, new Vector3(tmp.x, tmp.y+1, tmp.z));
									}else if(i == 1){
										ka.SetMove(3, 1f, new Vector3(tmp.x-3, tmp.y+1, tmp.z));
									}else if(i == 2){
										ka.SetMove(3, 1f, new Vector3(tmp.x+3, tmp.y+1, tmp.z));
									}else if(i == 3){
										ka.SetMove(3, 1f, new Vector3(tmp.x-2, tmp.y+4, zPos));
									}else if(i == 4){
										ka.SetMove(3, 1f, new Vector3(tmp.x+2, tmp.y+4, zPos));
									}else if(i == 5){
										ka.SetMove(3, 1f, new Vector3(tmp.x-1, tmp.y+7, zPos));
									}else if(i == 6){
										ka.SetMove(3, 1f, new Vector3(tmp.x+1, tmp.y+7, zPos));
									}else if(i == 7){
										ka.SetMove(3, 1f, new Vector3(tmp.x, tmp.y+10, zPos));
									}
								}
							}
						}
					}else if(attackRank == 7){
						// Above 20% HP, nine shots form a 3-by-3 grid with 4.5 spacing, placed
						// from one unit above the boss.
						if(pm.GetKyougyoNowHP() > pm.GetKyougyoMaxHP()*20/100){
							for(int i=0; i<9; i++){
								Transform p = Instantiate(attackPrefab, tmp, q) as Transform;
								if(p != null){
									KyougyoAttack ka = p.GetComponent<KyougyoAttack>();
									ka.SetHP(pm.GetBakuraiHP(kyougyoRank, attackRank));
									ka.SetTimer(15f);
									if(i == 0){
										ka.SetMove(1, 1f, new Vector3(tmp.x, tmp.y+1, tmp.z));
									}else if(i == 1){
										ka.SetMove(3, 1f, new Vector3(tmp.x-4.5f, tmp.y+1, tmp.z));
									}else if(i == 2){
										ka.SetMove(3, 1f, new Vector3(tmp.x+4.5f, tmp.y+1, tmp.z));
									}else if(i == 3){
										ka.SetMove(3, 1f, new Vector3(tmp.x, tmp.y+4.5f+1, zPos));
									}else if(i == 4){
										ka.SetMove(3, 1f, new Vector3(tmp.x-4.5f, tmp.y+4.5f+1, zPos));
									}else if(i == 5){
										ka.SetMove(3, 1f, new Vector3(tmp.x+4.5f, tmp.y+4.5f+1, zPos));
									}else if(i == 6){
										ka.SetMove(3, 1f, new Vector3(tmp.x, tmp.y+9f+1, zPos));
									}else if(i == 7){
										ka.SetMove(3, 1f, new Vector3(tmp.x-4.5f, tmp.y+9f+1, zPos));
									}else if(i == 8){
										ka.SetMove(3, 1f, new Vector3(tmp.x+4.5f, tmp.y+9f+1, zPos));
									}
								}
							}
						}else{
							for(int i=0; i<100; i++){
								Transform p = Instantiate(attackPrefab, tmp, q) as Transform;
								if(p != null){
									KyougyoAttack ka = p.GetComponent<KyougyoAttack>();
									// The 100-shot burst looks up HP with pattern key 8, one above
									// the boss's own pattern.
									ka.SetHP(pm.GetBakuraiHP(kyougyoRank, attackRank+1));
									ka.SetTimer(15f);
									if(i == 0){
										ka.SetMove(1, 1f, new Vector3(tmp.x, tmp.y+1, tmp.z));
									}else if(i < 10){
										// Shots 1 to 9 sit at x offsets -3.5 to 4.5 on one row.
										// From i=10, i%10-4.5 spans -4.5 to 4.5 and i/10 gives
										// rows 1 to 9, so heights run from y+2 to y+10.
										ka.SetMove(3, 1f, new Vector3(tmp.x+(i-4.5f), tmp.y+1, tmp.z));
									}else{
										ka.SetMove(3, 1f, new Vector3(tmp.x+(i%10-4.5f), tmp.y+i/10+1, zPos));
									}
								}
							}
						}
					}
					
					// One large shot per 8 mugensin ranks, so rank 19 gives 2. Each uses HP key 9,
					// a 22.5 s timer, a move mode of 3 plus that count, and sits one unit nearer
					// on z.
					if(pm.GetMugensinFlag() != 0 && pm.GetMugensinRank() >= 8){
						int bigAttackNum = pm.GetMugensinRank()/8;
						for(int i=0; i<bigAttackNum; i++){
							Transform p = Instantiate(attackPrefabBig, tmp, q) as Transform;
							if(p != null){
								KyougyoAttack ka = p.GetComponent<KyougyoAttack>();
								ka.SetHP(pm.GetBakuraiHP(kyougyoRank, 9));
								ka.SetTimer(22.5f);
								ka.SetMove(3+bigAttackNum, 1f, new Vector3(Random.Range(-5f, 5f), tmp.y+Random.Range(5f, 8f)+1, zPos-1));
							}
						}
					}
					
					attack_flag = 0;
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider other){
		// Hits count only mid-pass, while alive, at the current rank. Each medal is matched by
		// clone name and removed, whether or not the kinkyuu flag blocks the damage.
		if(pm.GetRank() == kyougyoRank && deadFlag == 0 &&  emerging == 1){
			int rim = 0;
			if(other.gameObject.name == "Medal S Prefab(Clone)"){
				rim = -1;
				Destroy(other.gameObject);
			}else if(other.gameObject.name == "Medal G Prefab(Clone)"){
				rim = -5;
				Destroy(other.gameObject);
			}else if(other.gameObject.name == "Medal P Prefab(Clone)"){
				rim = -25;
				Destroy(other.gameObject);
			}else if(other.gameObject.name == "Medal R Prefab(Clone)"){
				rim = -125;
				Destroy(other.gameObject);
			}
			
			if(rim < 0 && pm.GetKinkyuuFlag() == 0){
				// Picks hit sound 5 to 14, stepping forward when it matches the last one.
				int soundNumTmp = Random.Range(0, 10);
				if(soundNum == soundNumTmp){
					soundNumTmp = (soundNumTmp + 1)%10;
				}
				soundNum = soundNumTmp;
				seRef.PlaySE(5+soundNum);
				
				pm.AddKyougyoHP(rim);
				
				if(hitMarkPermit < 50){
					hitMarkPermit++;
					Instantiate(hit_mark, other.gameObject.transform.position, Quaternion.identity);
				}
				
				if(pm.GetKyougyoNowHP() <= 0){
					emerging = 0;
					deadFlag = 1;
					seRef.PlaySE(21);
					
					// The bonus is twice max HP. The tier is chosen by boss rank without mugensin
					// and by mugensin rank in steps of 8 with it; each higher tier sets 1 in one
					// more of the following arguments.
					int bonus = pm.GetKyougyoMaxHP()*2;
					if(pm.GetMugensinFlag() == 0){
						if(kyougyoRank < 4){
							bs.AddBonus(bonus, 1, 0, 0, 0, 0, 0, 0);
						}else if(kyougyoRank < 7){
							bs.AddBonus(bonus, 1, 1, 0, 0, 0, 0, 0);
						}else{
							bs.AddBonus(bonus, 1, 1, 1, 1, 0, 0, 0);
						}
					}else{
						int msRank = pm.GetMugensinRank();
						if(msRank< 8){
							bs.AddBonus(bonus, 1, 0, 0, 0, 0, 0, 0);
						}else if(msRank < 16){
							bs.AddBonus(bonus, 1, 1, 0, 0, 0, 0, 0);
						}else if(msRank < 24){
							bs.AddBonus(bonus, 1, 1, 1, 0, 0, 0, 0);
						}else{
							bs.AddBonus(bonus, 1, 1, 1, 1, 0, 0, 0);
						}				
					}
					GameObject[] oj;
					// Removes every object tagged KyougyoAttack so no projectile outlives the
					// boss.
					oj = GameObject.FindGameObjectsWithTag("KyougyoAttack");
					foreach(GameObject i in oj){
						Destroy(i);
					}
					// Stops hits on the sinking body; Initialize turns the collider back on.
					collider.enabled = false;
					pm.SetEmergeFlag(0);
					Instantiate(dead_effect, transform.position, Quaternion.identity);
					// Moves play to the next rank, resets shared HP and refills oxygen to 10000.
					pm.SetRank(pm.GetRank()+1);
					pm.ResetKyougyoHP();
					pm.SetOxygen(10000);
					pm.SetEmergeFlag(0);
				}
			}
		}
	}
}
