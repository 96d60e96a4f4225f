/*
 * Moves a ground block ahead of the "Cube" object once the cube has passed it, and spawns enemies
 * and friends on it. Each frame Update drains the spawn counters one actor at a time, resets the
 * block when the cube returns near x 0, rolls extra spawns while the cube is dead and gravity is
 * off, and relocates the block once the cube is 48 units past it. FirstPosX is static and shared,
 * so blocks are laid end to end in the order they are recycled. ItemPosInitStart reshapes the
 * child items for the current stage.
 */
using UnityEngine;

public class GroundScript : MonoBehaviour {
	/// <summary>
	/// Shared right edge of the placement chain: each relocation adds 18 to 32, and a reset puts it
	/// back to 108 for every block.
	/// </summary>
	public static float FirstPosX = 108f;
	private float FirstSclX;

	private Vector3 FirstPos;
	public Transform Target;

	public GameObject EnemyBossHighPrefav;
	public GameObject EnemyHighPrefav;
	public GameObject EnemyBossMidPrefav;
	public GameObject EnemyMidPrefav;
	public GameObject EnemyBossLowPrefav;
	public GameObject EnemyLowPrefav;
	public GameObject EnemyBossPrefav;
	public GameObject EnemyPrefav;
	public GameObject LancerPrefav;
	public GameObject ArcherPrefav;
	public GameObject NinjaPrefav;

	public Texture GroundA;
	public Texture GroundB;
	public Texture GroundC;
	public Texture GroundD;
	/// <summary>
	/// Stage 0 to 3 (GroundA to GroundD); it rises at most one step per relocation and decides
	/// which enemies, friends and item shapes appear.
	/// </summary>
	private int GroundNum;
	
	/// <summary>
	/// Pending spawn counts; writing a new count replaces any that are still pending.
	/// </summary>
	private int MakeEnemyCtA;
	private int MakeEnemyCtB;
	private int MakeEnemyCtC;
	private int MakeEnemyCtD;
	private int MakeFriendCtA;
	private int MakeFriendCtB;
	private int MakeFriendCtC;
	/// <summary>
	/// Dead-time spawn timer: 0 means unarmed; otherwise it counts down to 100 and then rolls a new
	/// value from 200 to 399.
	/// </summary>
	private int AddCt;
	
//==============================================================================
//==============================================================================
	
	void Start () {
		FirstSclX = transform.localScale.x;
		FirstPos = transform.localPosition;
		Target = GameObject.Find("Cube").transform;
		
        // Only blocks placed right of x 40 start with an enemy, which spawns at the block's world
        // x and a fixed height of 16.
        if (gameObject.transform.localPosition.x > 40f) {
            Instantiate(EnemyPrefav,
                        new Vector3(gameObject.transform.position.x, 16f, 0f),
                        Quaternion.identity);
        }

		ItemPosInitStart();
	}

	void Update () {		
		int rnd;
		int Num;
		
		
	
		// Each counter spawns at 72 minus the count left after the decrement, so a count of 3
		// gives actors at y 70, 71 and 72 over three frames.
		if (MakeEnemyCtD > 0) {
			MakeEnemyCtD --;
			Instantiate(EnemyHighPrefav,
						new Vector3(gameObject.transform.position.x, 72-MakeEnemyCtD, 0f),
						Quaternion.identity);
		}
		if (MakeEnemyCtC > 0) {
			MakeEnemyCtC --;
			Instantiate(EnemyMidPrefav,
						new Vector3(gameObject.transform.position.x, 72-MakeEnemyCtC, 0f),
						Quaternion.identity);
		}
		if (MakeEnemyCtB > 0) {
			MakeEnemyCtB --;
			Instantiate(EnemyLowPrefav,
						new Vector3(gameObject.transform.position.x, 72-MakeEnemyCtB, 0f),
						Quaternion.identity);
		}
		if (MakeEnemyCtA > 0) {
			MakeEnemyCtA --;
			Instantiate(EnemyPrefav,
						new Vector3(gameObject.transform.position.x, 72-MakeEnemyCtA, 0f),
						Quaternion.identity);
		}
		if (MakeFriendCtC > 0) {
			MakeFriendCtC --;
			Instantiate(NinjaPrefav,
						new Vector3(gameObject.transform.position.x, 72-MakeFriendCtC, 0f),
						Quaternion.identity);
		}
		if (MakeFriendCtB > 0) {
			MakeFriendCtB --;
			Instantiate(ArcherPrefav,
						new Vector3(gameObject.transform.position.x, 72-MakeFriendCtB, 0f),
						Quaternion.identity);
		}
		if (MakeFriendCtA > 0) {
			MakeFriendCtA --;
			Instantiate(LancerPrefav,
						new Vector3(gameObject.transform.position.x, 72-MakeFriendCtA, 0f),
						Quaternion.identity);
		}
		
		// キューブがリセットされたらポジションを初期化
		if (Target.localPosition.x > -1f && Target.localPosition.x < 1f &&
			gameObject.transform.localPosition != FirstPos) {
			gameObject.transform.localPosition = FirstPos;
			// Height goes back to 20, not the saved scale, and the reset FirstPosX restarts the
			// placement chain from 108.
			gameObject.transform.localScale = new Vector3(FirstSclX, 20f, transform.localScale.z);
			FirstPosX = 108f;
            if (gameObject.transform.localPosition.x > 40f) {
                Instantiate(EnemyPrefav,
							new Vector3(gameObject.transform.position.x, 16f, 0f),
							Quaternion.identity);
            }
			GroundNum = 0;
			gameObject.GetComponent<Renderer>().material.mainTexture = GroundA;
			foreach (Transform child in transform) {
				child.gameObject.GetComponent<Renderer>().material.mainTexture = GroundA;
			}
			ItemPosInitStart();
			// Disarms the timer so it restarts from 150 the next time the cube dies.
			AddCt = 0;
		}

		// キューブが死んだら生成開始
		if (CubeScript.DeadActive && !CubeScript.GravityActive && GameManager.ActorNum < 30) {
			// Example: 150 gives 50 frames of waiting; then a roll of 390 with GroundNum 2 and the
			// block ahead of MovePastPos queues one high enemy and waits 290 frames.
			if (AddCt > 99) {
				AddCt--;
				if (AddCt < 101) {
					AddCt = Random.Range(200, 400);
                    // The checks fall through: a high roll that fails its stage test can still
                    // give a lesser enemy, enemy rolls that fail the position test give nothing,
                    // and rolls from 250 to 340 give nothing.
                    if (AddCt > 385 && GroundNum > 1 &&
                        gameObject.transform.localPosition.x > CubeScript.MovePastPos) {
                        MakeEnemyCtD = 1;
                    }
                    else if (AddCt > 370 && GroundNum > 0 &&
                             gameObject.transform.localPosition.x > CubeScript.MovePastPos) {
                        MakeEnemyCtC = 1;
                    }
                    else if (AddCt > 355 &&
                             gameObject.transform.localPosition.x > CubeScript.MovePastPos) {
                        MakeEnemyCtB = 1;
                    }
                    else if (AddCt > 340 &&
                             gameObject.transform.localPosition.x > CubeScript.MovePastPos) {
                        MakeEnemyCtA = 1;
                    }
                    else if (AddCt < 205 && GroundNum > 1) {
                        MakeFriendCtC = 1;
                    }
                    else if (AddCt < 225 && GroundNum > 0) {
                        MakeFriendCtB = 1;
                    }
                    else if (AddCt < 250) {
                        MakeFriendCtA = 1;
				    }
				}
			}
			// The first frame of the dead state arms the timer.
			if (AddCt == 0) {
				AddCt = 150;
			}
		}
		
		// 一定size超えたらポジションを変更
		if (transform.localPosition.x < Target.localPosition.x - 48f) {
			rnd = Random.Range(0, 12);
			
			// (CubeScript.MovePastPos / 平均移動量 + 土台の数)
			Num = Mathf.FloorToInt(CubeScript.MovePastPos/10f + 7f);
			
			// Each test needs the previous stage, so a block advances at most one stage per
			// relocation even when Num has passed several thresholds.
			if (Num > 120 && GroundNum == 2) {
				GroundNum = 3;
				gameObject.GetComponent<Renderer>().material.mainTexture = GroundD;
				foreach (Transform child in transform) {
					child.gameObject.GetComponent<Renderer>().material.mainTexture = GroundD;
				}
			}
			else if (Num > 80 && GroundNum == 1) {
				GroundNum = 2;
				gameObject.GetComponent<Renderer>().material.mainTexture = GroundC;
				foreach (Transform child in transform) {
					child.gameObject.GetComponent<Renderer>().material.mainTexture = GroundC;
				}
			}
			else if (Num > 40 && GroundNum == 0) {
				GroundNum = 1;
				gameObject.GetComponent<Renderer>().material.mainTexture = GroundB;
				foreach (Transform child in transform) {
					child.gameObject.GetComponent<Renderer>().material.mainTexture = GroundB;
				}
			}
			
			float PosX = Random.Range(18f, 32f);
			float PosY = Random.Range(-10f, -5f);
			FirstPosX += PosX;
			gameObject.transform.localPosition = new Vector3(FirstPosX, PosY, 0f);
			float SclX = Random.Range(14f, 34f);
			float SclY = Random.Range(18f, 24f);
			gameObject.transform.localScale = new Vector3(SclX, SclY, gameObject.transform.localScale.z);
			
			// Runs after the stage change, so the items take the new stage's shape.
			ItemPosInitStart();
			
			// 1400m超えたら強ボス出現
			if (CubeScript.MovePastPos > 1400f && GameManager.DefeatLastBoss == 0) {
				// Spawns the high boss once; the random pick below spawns it only when this value
				// is above 1.
				GameManager.DefeatLastBoss = 1;
				Instantiate(EnemyBossHighPrefav,
							new Vector3(gameObject.transform.position.x, 16f, 0f),
							Quaternion.identity);
			}
			// These distance bands force a roll so the group always spawns there: 10 gives the mid
			// boss from stage 2, and 8 gives the basic boss when CubeLv is above 1.
			if (CubeScript.MovePastPos > 800f && CubeScript.MovePastPos < 860f) {
				rnd = 10;
			}
			if (CubeScript.MovePastPos > 200f && CubeScript.MovePastPos < 250f) {
				rnd = 8;
			}
			
			// 出す敵を選択
			if (rnd > 7 && GameManager.ActorNum < 30) {
				if (rnd > 10 && GroundNum > 2 && GameManager.DefeatLastBoss > 1) {
					Instantiate(EnemyBossHighPrefav,
								new Vector3(gameObject.transform.position.x, 16f, 0f),
								Quaternion.identity);
				}
				else if (rnd > 9 && GroundNum > 1) {
					Instantiate(EnemyBossMidPrefav,
								new Vector3(gameObject.transform.position.x, 16f, 0f),
								Quaternion.identity);
				}
				else if (rnd == 9 && GroundNum > 0) {
					Instantiate(EnemyBossLowPrefav,
								new Vector3(gameObject.transform.position.x, 16f, 0f),
								Quaternion.identity);
				} 
				else if (rnd == 8 && GameManager.CubeLv > 1) {
					Instantiate(EnemyBossPrefav,
								new Vector3(gameObject.transform.position.x, 16f, 0f),
								Quaternion.identity);
				} 
				
				// Group size runs from 2 to Num minus 1, capped at 48; Num is at least 7 here, so
				// the range is never empty.
				Num = Random.Range(2, Num);
				if (Num > 48) Num = 48;
				if (rnd > 10 && GroundNum > 2) {
					MakeEnemyCtD = Num;
				}
				else if (rnd > 9 && GroundNum > 1) {
					MakeEnemyCtC = Num;
				}
				else if (rnd > 8 && GroundNum > 0) {
					MakeEnemyCtB = Num;
				} 
				else {
					MakeEnemyCtA = Num;
				}
			}
			// 味方出現
			else if (GameManager.ActorNum < 30 && GameManager.CubeLv > 1) {
				// Groups of 0 to 7: ninjas on roll 7 from stage 2, archers on rolls 5 to 7 from
				// stage 1, and lancers otherwise.
				Num = Random.Range(0, 8);
				if (rnd == 7 && GroundNum > 1) {
					MakeFriendCtC = Num;
				}
				else if (rnd > 4 && GroundNum > 0) {
					MakeFriendCtB = Num;
				}
				else {
					MakeFriendCtA = Num;
				}
			}
		}
	}
	
	/// <summary>
	/// Sets the items in the block's local space, so their size follows the block's scale.
	/// </summary>
	void ItemPosInitStart() {
		foreach (Transform child in transform) {
			float ItemPosX = Random.Range(-0.45f, 0.45f);
			child.gameObject.transform.localPosition = new Vector3(ItemPosX, 0.5f, 0.5f);
			child.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			float SclX = 0.01f;
			float SclY = Random.Range(0.01f, 0.45f);
			float SclZ = 0.01f;
			// Stage 3 gives tilted cubes, stage 2 wider and taller pillars, stage 1 small cubes of
			// 0.02 to 0.15, and stage 0 stalks 0.01 wide.
			if (GroundNum == 3) {
				SclX = SclY;
				SclZ = SclY;
				child.gameObject.transform.localEulerAngles = new Vector3(45f, 45f, 45f);
			}
			else if (GroundNum == 2) {
				SclX *= 4;
				SclY *= 2;
			}
			else if (GroundNum == 1) {
				SclY = Random.Range(0.02f, 0.15f);
				SclX = SclY;
				SclZ = SclY;
			}
			child.gameObject.transform.localScale = new Vector3(SclX, SclY, SclZ);
		}
	}
}
