/*
 * Runs one fish that idles below view, rises into a band near y -7 to -8.5 while the current rank
 * from PlayManager puts its fishRank in range, and catches a medal or item that touches it.
 * hit_flag drives the states: 0 swims or parks off-screen, 1 carries the catch upward, and 2 waits
 * before respawning. Once the catch passes y 7, its value is sent to BonusSpawner.AddBonus. A
 * caught item is also reported to PlayManager. A fish only enters play, or respawns, while
 * BonusSpawner.GetBonusSum is 0 or less.
 */
using UnityEngine;

public class Fish : MonoBehaviour {
    public Transform star_prefab;
	public int fishRank;

	PlayManager pm;
	SEManager seRef;
	BonusSpawner bs;
	/// <summary>
	/// Time of the last random heading change; next_move is the wait in seconds, 2 to 6, before the
	/// next change.
	/// </summary>
	float time_save;
	float next_move;
	float speed = 7;
	int fish_rate;
	/// <summary>
	/// 0 means swimming or parked, 1 means carrying a catch upward, and 2 means the payout is done
	/// and the fish is waiting to respawn.
	/// </summary>
	int hit_flag;
	/// <summary>
	/// Multiplier set by OnTriggerEnter from the name of the touching object; 0 means it is not
	/// catchable.
	/// </summary>
	int hit_rate;
	/// <summary>
	/// 1 while rising from a spawn point toward the band; catches are ignored until it clears y
	/// -8.5.
	/// </summary>
	int floating;
	GameObject medalSave;
	/// <summary>
	/// 1 once the fish has been placed in play for the current rank window; set back to 0 when the
	/// rank leaves that window.
	/// </summary>
	int enabledFlag;
	/// <summary>
	/// Caught item index plus one, with 0 meaning none, so item 0 can still be told apart from no
	/// item.
	/// </summary>
	int itemFlag;
	int gyogunFlag;
	float bonusTimeSave;

	// Use this for initialization
	void Start () {
		time_save = Time.time;
		pm = GameObject.FindWithTag ("PlayManager").GetComponent<PlayManager>();
		seRef = GameObject.FindWithTag ("SEManager").GetComponent<SEManager>();
		bs = GameObject.FindWithTag ("PlayManager").GetComponent<BonusSpawner>();
		next_move = Random.Range (2.0f, 6.0f);
		floating = 0;
		hit_flag = 0;
		enabledFlag = 0;
		itemFlag = 0;
		gyogunFlag = 0;
		// Initial parking: when GetMugensinFlag is nonzero every fish goes above (y 30); otherwise
		// fish ranked above the current rank go below (-30), lower ranks go above, and the equal
		// rank stays where it was placed.
		if (pm.GetMugensinFlag () != 0) {
			transform.position = new Vector3 (0, 30, 0);
		} else {
			if (pm.GetRank () < fishRank) {
				transform.position = new Vector3 (0, -30, 0);
			} else if (pm.GetRank () > fishRank) {
				transform.position = new Vector3 (0, 30, 0);
			}
		}
		bonusTimeSave = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Read every frame so the payout follows any change in PlayManager's rates.
		fish_rate = pm.GetFishRate (fishRank);//そのランクの魚を釣った時の報酬を取得
		if (hit_flag == 0) {
			int rank = pm.GetRank ();
			int minRank = rank;
			int maxRank = rank;
			gyogunFlag = pm.GetItemFlag (5);
			// Computes the window of ranks in play. With rank 3 and gyogunFlag 1 the window is
			// 2..4, rank 0 gives -1..1, clamped to 0..2, and rank 7 gives 6..8, clamped to 5..7.
			// Rank 8 sets -1..-1, so no fish with fishRank 0 or more is in range.
			if (rank == 8) {
				minRank = -1;
				maxRank = -1;
			} else if (gyogunFlag == 1) {
				minRank -= 1;
				maxRank += 1;
				if (minRank < 0) {
					minRank = 0;
					maxRank = 2;
				}
				if (maxRank > 7) {
					maxRank = 7;
					minRank = 5;
				}
			} else if (gyogunFlag == 2) {
				minRank = 0;
				maxRank = 7;
			}
			if (enabledFlag == 0) {
				if (minRank <= fishRank && maxRank >= fishRank) {
					// Entering play waits until no bonus is pending, then spawns at a random x at
					// y -18, z -1.5, rising at 2 to 3 per second.
					if (bs.GetBonusSum () <= 0) {
						enabledFlag = 1;
						hit_flag = 0;
						transform.position = new Vector3 (Random.Range (-9f, 9f), -18f, -1.5f);
						rigidbody.velocity = new Vector3 (rigidbody.velocity.x, Random.Range (2f, 3f), 0);
						floating = 1;
					}
				}
			}
			// Out of the window, fish at or above the current rank (outside mugensin mode) sink at
			// 2 per second to y -30, and the rest rise to y 30, which mirrors the parking in
			// Start.
			if (minRank > fishRank || maxRank < fishRank) {
				enabledFlag = 0;
				if (rank <= fishRank && pm.GetMugensinFlag () == 0) {
					if (transform.position.y > -30f) {
						rigidbody.velocity = new Vector3 (0, -2, 0);
					} else {
						rigidbody.velocity = new Vector3 (0, 0, 0);
					}
				} else {
					if (transform.position.y < 30f) {
						rigidbody.velocity = new Vector3 (0, 2, 0);
					} else {
						rigidbody.velocity = new Vector3 (0, 0, 0);
					}
				}
			}
			if (enabledFlag == 1) {
				if (floating == 0) {
					// After floating ends, picks a new random drift every 2 to 6 seconds.
					if (Time.time > time_save + next_move) {
						time_save = Time.time;
						next_move = Random.Range (2f, 6f);
						rigidbody.velocity = new Vector3 (Random.Range (-3f, 3f), Random.Range (-1.5f, 1.5f), 0);
					}
				}
				// Soft walls: beyond x ±7 the velocity is nudged back by speed per second; above y
				// -7 the position is clamped and pushed down.
				if (transform.position.x > 7f) {
					rigidbody.velocity += new Vector3 (-speed, 0, 0) * Time.deltaTime;
				}
				if (transform.position.x < -7f) {
					rigidbody.velocity += new Vector3 (speed, 0, 0) * Time.deltaTime;
				}
				if (transform.position.y > -7f) {
					transform.position = new Vector3 (transform.position.x, -7f, transform.position.z);
					rigidbody.velocity += new Vector3 (0, -speed, 0) * Time.deltaTime;
				}
				// The floating state ends once above -8.5; after that, dropping below -8.5 pushes
				// the fish back up, keeping it between about -8.5 and -7.
				if (floating == 1) {
					if (transform.position.y > -8.5f) {
						floating = 0;
					}
				} else {
					if (transform.position.y < -8.5f) {
						rigidbody.velocity += new Vector3 (0, speed, 0) * Time.deltaTime;
					}
				}
				if (transform.position.z != -1.5f) {
					transform.position = new Vector3(transform.position.x, transform.position.y, -1.5f);
				}
			}
		} else if (hit_flag == 1) {
			// Carrying: accelerates up and toward negative z. Outside x ±1 the pull toward center
			// scales with position (x 4 adds -2 per second); inside, x velocity is damped by half
			// its own value per second.
			rigidbody.velocity += new Vector3 (0, speed, -speed) * Time.deltaTime;
			if (transform.position.x < -1 || transform.position.x > 1) {
				rigidbody.velocity += new Vector3 (transform.position.x * -1 / 2, 0, 0) * Time.deltaTime;
			} else {
				rigidbody.velocity += new Vector3 (rigidbody.velocity.x * -1 / 2, 0, 0) * Time.deltaTime;
			}
			// The caught object is dragged with the fish, and its rotation is reset to identity
			// because all three angles are 0.
			if (medalSave != null) {
				medalSave.transform.position = transform.position;
				medalSave.transform.rotation = Quaternion.AngleAxis (0, Vector3.forward) * Quaternion.AngleAxis (0, Vector3.up) * Quaternion.AngleAxis (0, Vector3.right);
			}
			// Payout above y 7: value = hit_rate × fish_rate × gururiIndex (1, 2 or 4). For a gold
			// medal (5) with fish_rate 10 and gururiFlag 1, this is 5×10×2 = 100. The three flags
			// after the fixed 1 switch on as hit_rate passes 1, 5 and 25.
			if (transform.position.y > 7f) {
				int se_move = 0;
				if (hit_rate > 1) {
					se_move = 1;
				}
				if (hit_rate > 0) {
					int gururiFlag = pm.GetItemFlag (6);
					int gururiIndex = 1;
					if (gururiFlag == 1) {
						gururiIndex = 2;
					} else if (gururiFlag == 2) {
						gururiIndex = 4;
					}
					if (hit_rate == 1) {
						bs.AddBonus (hit_rate * fish_rate * gururiIndex, 1, 0, 0, 0, fishRank + 1, se_move, transform.position.x);
					} else if (hit_rate <= 5) {
						bs.AddBonus (hit_rate * fish_rate * gururiIndex, 1, 1, 0, 0, fishRank + 1, se_move, transform.position.x);
					} else if (hit_rate <= 25) {
						bs.AddBonus (hit_rate * fish_rate * gururiIndex, 1, 1, 1, 0, fishRank + 1, se_move, transform.position.x);
					} else {
						bs.AddBonus (hit_rate * fish_rate * gururiIndex, 1, 1, 1, 1, fishRank + 1, se_move, transform.position.x);
					}
					bonusTimeSave = Time.time;
				}
				// A caught item's index (itemFlag - 1) is set to state 2, while Get_Point sets 1
				// for an item that reaches it.
				if (itemFlag > 0) {
					pm.SetItemFlag (itemFlag - 1, 2);
					seRef.PlaySE (42);
					itemFlag = 0;
				}
				hit_flag = 2;
				Destroy (medalSave);
			}
		} else if (hit_flag == 2) {
			// Respawns at least 1 second after the last payout, once no bonus is pending;
			// enabledFlag stays 1, so a rank change is handled next frame.
			if (Time.time >= bonusTimeSave + 1.0f && bs.GetBonusSum() <= 0) {
				hit_flag = 0;
				transform.position = new Vector3 (Random.Range (-9f, 9f), -15, -1.5f);
				rigidbody.velocity = new Vector3 (rigidbody.velocity.x, Random.Range (2f, 3f), 0);
				floating = 1;
			}
		}
	}

	/// <summary>
	/// Catches only when in play, idle and no longer floating, matching the exact names of spawned
	/// clones; any other name leaves hit_rate 0.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (enabledFlag == 1) {
			if (hit_flag == 0) {
				if (floating == 0) {
					if (other.gameObject.name == ("Medal S Prefab(Clone)")) {
						hit_rate = 1;
					} else if (other.gameObject.name == ("Medal G Prefab(Clone)")) {
						hit_rate = 5;
					} else if (other.gameObject.name == ("Medal P Prefab(Clone)")) {
						hit_rate = 25;
					} else if (other.gameObject.name == ("Medal R Prefab(Clone)")) {
						hit_rate = 125;
					} else if (other.gameObject.name == ("Medal B Prefab(Clone)")) {
						hit_rate = 1000;
					} else if (other.gameObject.name == ("Item0(Clone)")) {
						hit_rate = 1;
						itemFlag = 1;
					} else if (other.gameObject.name == ("Item1(Clone)")) {
						hit_rate = 1;
						itemFlag = 2;
					} else if (other.gameObject.name == ("Item2(Clone)")) {
						hit_rate = 1;
						itemFlag = 3;
					} else if (other.gameObject.name == ("Item3(Clone)")) {
						hit_rate = 1;
						itemFlag = 4;
					} else if (other.gameObject.name == ("Item4(Clone)")) {
						hit_rate = 1;
						itemFlag = 5;
					} else if (other.gameObject.name == ("Item5(Clone)")) {
						hit_rate = 1;
						itemFlag = 6;
					} else if (other.gameObject.name == ("Item6(Clone)")) {
						hit_rate = 1;
						itemFlag = 7;
					} else if (other.gameObject.name == ("Item7(Clone)")) {
						hit_rate = 1;
						itemFlag = 8;
					} else {
						hit_rate = 0;
					}
					// Disabling the caught object's collider stops it from triggering other
					// colliders while carried, and a star is spawned at the fish with identity
					// rotation.
					if (hit_rate > 0) {
						seRef.PlaySE(0);//魚を捕まえる基本SE
						hit_flag = 1;
						medalSave = other.gameObject;
						medalSave.collider.enabled = false;
						Vector3 pos = transform.position;
						Quaternion rot = Quaternion.AngleAxis (0, Vector3.forward) * Quaternion.AngleAxis (0, Vector3.up) * Quaternion.AngleAxis (0, Vector3.right);
						Instantiate (star_prefab, pos, rot);
					}
				}
			}
		}
	}
}
