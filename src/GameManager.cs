/*
 * Runs the game's HUD, save data and sound effects from one MonoBehaviour by polling static flags
 * that other scripts set and clearing each flag once it has been handled. Start loads levels,
 * experience, distances and the rotation lock from PlayerPrefs. Each Update picks one phase from
 * CubeScript.GravityActive and DeadActive (running, dead, or idle between runs) and sets text,
 * buttons, time scale and saved totals for it. It then handles equip names, enemy-text refreshes,
 * the skill freeze, delayed sharing, level-up thresholds and queued sounds, in that order.
 * FixedUpdate runs the countdowns that clear level and enemy text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	
	/// <summary>
	/// Clips played once each through the single AudioSource with PlayOneShot, triggered by the
	/// matching static flags below.
	/// </summary>
	public AudioClip		audioClipFire;
	public AudioClip		audioClipWaza;
	public AudioClip		audioClipBossOut;
	public AudioClip		audioClipFriendOut;
	public AudioClip		audioClipTap;
	public AudioClip		audioClipLvUp;
	public AudioClip		audioClipJump;
	public AudioClip		audioClipBeat;
	public AudioClip		audioClipHit;
	public AudioClip		audioClipDead;

	private AudioSource		audioSource;
	/// <summary>
	/// Sound request flags that any script can set; the next Update plays the clip and resets the
	/// flag, so several requests in one frame give one play.
	/// </summary>
	public static bool		FireSeActive	= false;
	public static bool		BossOutSeActive	= false;
	public static bool		FriendOutSeActive	= false;
	public static bool		TapSeActive		= false;
	public static bool		JumpSeActive	= false;
	public static bool		BeatSeActive	= false;
	public static bool		HitSeActive		= false;
	public static bool		DeadSeActive	= false;
	public static bool		LvUpSeActive	= false;

	/// <summary>
	/// FixedUpdate steps left before the level text is cleared: 370 at run start, 90 after a
	/// level-up, 60 on death, 0 when idle so the level list stays up.
	/// </summary>
	private int				LvClearCt;
	/// <summary>
	/// Distance line such as "152m\n", reused as the first line of every score text.
	/// </summary>
	private string			ScoreStr		= "0m\n";
	/// <summary>
	/// Starts at -1 so the first floored distance, 0, differs from it and forces the first score
	/// write.
	/// </summary>
	private int				CurDist			= -1;
	public Text				LvText;
	public Text				ScoreText;
	public Text				SonicText;
	public Text				SpinText;
	public Text				PauseText;
	public Text				ScreenText;
	public Text				NewText;
	public Text				RightText;
	/// <summary>
	/// Remaining skill uses; the maximum is CubeLv / 10 in integer division, so level 25 gives 2
	/// and any level below 10 gives 0.
	/// </summary>
	public static int		SonicStock;
	public Button			SonicBtn;
	public Button			SpinBtn;
	public Button			OwnAdBtn;
	public Button			TutoBtn;
	public static bool		SonicUseActive	= false;
	/// <summary>
	/// Update frames left in the skill freeze; counted in Update because FixedUpdate does not run
	/// while timeScale is 0.
	/// </summary>
	public static int		SonicCt;
	/// <summary>
	/// Update frames left between the screenshot request and the share call.
	/// </summary>
	public static int		TweetCt;
	public GameObject		QuadWaza;
	public GameObject		PausePanel;
	public GameObject		EquipPanel;
	public GameObject		HeroImage;
	public GameObject		HeroPanel;
	public Button			PauseBtn;
	public Button			TweetBtn;
	public Button			ResetBtn;
	/// <summary>
	/// Consecutive taps on the delete button; resuming from pause or returning to idle resets it.
	/// </summary>
	private int				DeleteCt;
	private string			LvStr;
	/// <summary>
	/// FixedUpdate steps until EnemyStr is cleared from the score text.
	/// </summary>
	public static int		EnemyHpClearCt;
	public static string	EnemyStr;
	public static bool		EnemyDmgActive	= false;
	private string			MsgStr;
	private int				TotalDist;
	private int				BestDist;
	private int				LastDist;
	public static int		ActorNum;
	public static int		CubeLv;
	public static int		CubeExp;
	public static int		CubeLancerLv;
	public static int		CubeLancerExp;
	public static int		CubeArcherLv;
	public static int		CubeArcherExp;
	public static int		CubeNinjaLv;
	public static int		CubeNinjaExp;
	/// <summary>
	/// A value of 2 is advanced to 3 when the enemy-text timer runs out, which sets
	/// CubeScript.SaveThePrincess; any value above 1 unlocks EquipH on the next idle pass.
	/// </summary>
	public static int		DefeatLastBoss;
	public static bool		EquipNameActive;
	/// <summary>
	/// Rotation lock state saved in PlayerPrefs: 0 unlocked, 1 allows only LandscapeLeft
	/// autorotation, 2 only LandscapeRight.
	/// </summary>
	private int				ScreenLockNum;
	
	void Awake ()
	{
		Application.targetFrameRate = 60;
	}
	void Start () {
		
		audioSource = gameObject.GetComponent <AudioSource> ();

		// The second argument is the value used when no save exists, so a new player starts at
		// level 1 with 0 experience.
		CubeLv			= PlayerPrefs.GetInt ("CubeLv",	1);
		CubeExp			= PlayerPrefs.GetInt ("CubeExp",	0);
		CubeLancerLv	= PlayerPrefs.GetInt ("CubeLancerLv",	1);
		CubeLancerExp	= PlayerPrefs.GetInt ("CubeLancerExp",	0);
		CubeArcherLv	= PlayerPrefs.GetInt ("CubeArcherLv",	1);
		CubeArcherExp	= PlayerPrefs.GetInt ("CubeArcherExp",	0);
		CubeNinjaLv		= PlayerPrefs.GetInt ("CubeNinjaLv",	1);
		CubeNinjaExp	= PlayerPrefs.GetInt ("CubeNinjaExp",	0);
		BestDist		= PlayerPrefs.GetInt ("BestDist",		0);
		TotalDist		= PlayerPrefs.GetInt ("TotalDist",		0);
		ScreenLockNum	= PlayerPrefs.GetInt ("ScreenLockNum",		0);
		// Applies the saved rotation lock at once; this needs ScreenText to be assigned.
		ScreenLockStart();

		// A player below level 2 starts frozen at timeScale 0 with the tutorial open and every
		// control hidden; closing the tutorial resumes time because PauseBtn is hidden.
		if(CubeLv<2){
			Time.timeScale = 0;
			TutoBtn.gameObject.SetActive(true);
			PauseBtn.gameObject.SetActive(false);
			ResetBtn.gameObject.SetActive(false);
			TweetBtn.gameObject.SetActive(false);
			SonicBtn.gameObject.SetActive(false);
			SpinBtn.gameObject.SetActive(false);
		}else{
			ScoreText.text	= ScoreStr+"BEST "+BestDist.ToString()+"m\nTOTAL "+TotalDist.ToString()+"m";
		}
		// EquipNum is saved as a float; the skill button only stays visible at level 10 or above
		// with equip 0.
		float EquipNumVal = PlayerPrefs.GetFloat ("EquipNum", 0);
		if(CubeLv<10||EquipNumVal!=0){
			SonicBtn.gameObject.SetActive(false);
		}
		if(CubeLv>9){
			// CubeLv / 10 is already an integer division before FloorToInt, e.g. level 37 gives 3
			// uses.
			SonicStock = Mathf.FloorToInt (CubeLv / 10);
			SonicText.text = SonicStock.ToString () + "/" + SonicStock.ToString () + "  z";
		}
	}
	void Update () {
		if (CubeScript.GravityActive) {
			int CurDistInt = Mathf.FloorToInt (CubeScript.MovePastPos);
			// Text is rebuilt only when the whole metre changes, not on every frame.
			if (CurDistInt != CurDist) {
				CurDist = CurDistInt;
				ScoreStr = CurDist.ToString () + "m\n";
				ScoreText.text = EnemyStr + ScoreStr;
			}
			// The idle branch leaves ResetBtn non-interactable; the first running frame sets it
			// back to true, so this setup runs once per run.
			if (ResetBtn.interactable == false) {
				PauseBtn.gameObject.SetActive (true);
				TweetBtn.gameObject.SetActive (false);
				ResetBtn.GetComponent<Button> ().interactable = true;
				ResetBtn.gameObject.SetActive (false);
				EnemyStr = string.Empty;
				LvStr = string.Empty;
				LvText.text = "\n\n\n\n&";
				LvClearCt = 370;
				if (SonicText.text.Length > 1) {
					SonicText.text = SonicStock.ToString () + "/" + SonicStock.ToString () + "  z";
				}
				SpinText.text = "@";
				PauseText.text = ";";
				ScoreStr = "0m\n";
				ScoreText.text = ScoreStr;
				if (CubeLv < 2) {
					RightText.text = ">\n\n\ny";
				}
			}
		} else if (CubeScript.DeadActive) {
			// ResetBtn is hidden during a run, so it being inactive marks the first dead frame;
			// activating it here keeps the block from repeating.
			if (!ResetBtn.gameObject.activeSelf) {
				EnemyStr = string.Empty;
				EnemyHpClearCt = 0;
				ActorNum = ActorNum - 10;
				ScoreText.text = EnemyStr + ScoreStr;
				TweetBtn.gameObject.SetActive (true);
				ResetBtn.gameObject.SetActive (true);
				ResetBtn.GetComponent<Button> ().interactable = true;
				LastDist = CurDist;
				CurDist = -1;
				ScoreStr = LastDist.ToString () + "m\n";
				// Totals are reread from PlayerPrefs before adding, e.g. a saved 900 plus a 152 m
				// run stores 1052.
				TotalDist = PlayerPrefs.GetInt ("TotalDist", 0);
				TotalDist = TotalDist + LastDist;
				PlayerPrefs.SetInt ("TotalDist", TotalDist);
				BestDist = PlayerPrefs.GetInt ("BestDist", 0);
				// Only a strictly longer run counts as a new best; equal distance gets no NEW
				// mark.
				if (LastDist > BestDist) {
					BestDist = LastDist;
					PlayerPrefs.SetInt ("BestDist", BestDist);
					ScoreStr = ScoreStr + "NEW ";
				}
				ScoreText.text = ScoreStr + "BEST " + BestDist.ToString () + "m\nTOTAL " + TotalDist.ToString () + "m\n\nGAME OVER!";
				// After 60 steps FixedUpdate resets the level text and, still dead, shows the
				// banner and the ad button.
				LvClearCt = 60;
				LvStr = "\n\n\n\n";
				LvText.text = LvStr;

				HeroImage.SetActive (true);
				HeroPanel.SetActive (true);

				HeroImageScript.UvChangeDead = true;
			}
		} else if (CubeScript.GravityActive == false && CubeScript.DeadActive == false) {
			// Idle phase: this block runs once per return to idle, because it sets ResetBtn
			// non-interactable and only the running branch sets it back.
			if (ResetBtn.interactable == true) {
				// リプレイ　リロードボタン初期化
				GoogleMobileAdsScript.BannerInActive = true;
				// Clears any pause or skill freeze left from the last run.
				Time.timeScale = 1;
				DeleteCt = 0;
				ActorNum = 0;
				EnemyHpClearCt = 0;
				PausePanel.SetActive (false);
				HeroImage.SetActive (false);
				HeroPanel.SetActive (false);
				OwnAdBtn.gameObject.SetActive (false);
				EquipPanel.SetActive (false);
				ResetBtn.GetComponent<Button> ().interactable = false;
				
				// Stock is refilled to its maximum for the new run.
				SonicStock = Mathf.FloorToInt (CubeLv / 10);
				SonicBtn.GetComponent<Button> ().interactable = true;
				
				EnemyStr = string.Empty;
				// Each unlock is saved as 1, so it is announced only once; if several unlock in
				// the same pass, the last one's message overwrites the earlier ones in EnemyStr
				// and NewText.
				int EquipB = PlayerPrefs.GetInt ("EquipB", 0);
				int EquipC = PlayerPrefs.GetInt ("EquipC", 0);
				int EquipD = PlayerPrefs.GetInt ("EquipD", 0);
				int EquipE = PlayerPrefs.GetInt ("EquipE", 0);
				int EquipF = PlayerPrefs.GetInt ("EquipF", 0);
				int EquipG = PlayerPrefs.GetInt ("EquipG", 0);
				int EquipH = PlayerPrefs.GetInt ("EquipH", 0);
				if (CubeLancerLv > 9 && EquipB < 1) {
					CanvasScript.EquipB = 1;
					PlayerPrefs.SetInt ("EquipB", CanvasScript.EquipB);
					EnemyStr = "NEW! LANCER WEAR  ";
					NewText.text = EnemyStr + "\n     x";
				}
				if (CubeArcherLv > 9 && EquipC < 1) {
					CanvasScript.EquipC = 1;
					PlayerPrefs.SetInt ("EquipC", CanvasScript.EquipC);
					EnemyStr = "NEW! ARCHER STYLE  ";
					NewText.text = EnemyStr + "\n          x";
				}
				if (CubeNinjaLv > 9 && EquipD < 1) {
					CanvasScript.EquipD = 1;
					PlayerPrefs.SetInt ("EquipD", CanvasScript.EquipD);
					EnemyStr = "NEW! NINJA SUITS  ";
					NewText.text = EnemyStr + "\n               x";
				}
				if (CubeLv > 24 && EquipE < 1) {
					CanvasScript.EquipE = 1;
					PlayerPrefs.SetInt ("EquipE", CanvasScript.EquipE);
					EnemyStr = "NEW! KARATE DO-GI  ";
					NewText.text = EnemyStr + "\n                    x";
				}
				// Needs more than 10000 m in total, or more than 2000 m in one run for EquipG
				// below.
				if (TotalDist > 10000 && EquipF < 1) {
					CanvasScript.EquipF = 1;
					PlayerPrefs.SetInt ("EquipF", CanvasScript.EquipF);
					EnemyStr = "NEW! KNIGHT ARMOR  ";
					NewText.text = EnemyStr + "\n                         x";
				}
				if (BestDist > 2000 && EquipG < 1) {
					CanvasScript.EquipG = 1;
					PlayerPrefs.SetInt ("EquipG", CanvasScript.EquipG);
					EnemyStr = "NEW! LIZARD SKIN  ";
					NewText.text = EnemyStr + "\n                              x";
				}
				if (DefeatLastBoss > 1 && EquipH < 1) {
					CanvasScript.EquipH = 1;
					PlayerPrefs.SetInt ("EquipH", CanvasScript.EquipH);
					EnemyStr = "NEW! LOVELY GUY  ";
					NewText.text = EnemyStr + "\n                                   x";
				}
				// The spin button first appears once the hero reaches level 2 and then stays
				// active.
				if (CubeLv > 1 && SpinBtn.gameObject.activeSelf == false) {
					SpinBtn.gameObject.SetActive (true);
					SpinText.text = "@\nx     \nSENPUU-ZAN     ";
				}
				// A SonicText longer than one character means the skill was already introduced, so
				// only the counter is refreshed; otherwise the first time adds the intro line.
				if (SonicStock > 0 && SonicText.text.Length > 1) {
					SonicText.text = SonicStock.ToString () + "/" + SonicStock.ToString () + "  z";
				} else if (SonicStock > 0) {
					// The skill button is only shown with equip 0; with other equipment the skill
					// is announced instead.
					if (CanvasScript.EquipNum == 0) {
						SonicBtn.gameObject.SetActive (true);
					} else {
						EnemyStr = "HERO SKILL: SHOGEKI-HA  ";
						NewText.text = EnemyStr + "\nx";
					}
					SonicText.text = SonicStock.ToString () + "/" + SonicStock.ToString () + "  z\nSHOGEKI-HA x    ";
				}
				// A non-empty EnemyStr means an unlock or skill message was shown this pass.
				if (EnemyStr.Length > 0) {
					PauseText.text = ";\nx";
				} else {
					NewText.text = "TAP TO CHOOSE EQUIP";
				}
				ScoreText.text = EnemyStr + ScoreStr + "BEST " + BestDist.ToString () + "m\nTOTAL " + TotalDist.ToString () + "m";

				CanvasScript.EquipCheck = true;
				// The hero level is always listed; the other three only once above level 1.
				LvStr = "\n\n\n\na%" + CubeLv.ToString ();
				if (CubeLancerLv > 1) {
					LvStr = LvStr + "\nb%" + CubeLancerLv.ToString ();
				}
				if (CubeArcherLv > 1) {
					LvStr = LvStr + "\nc%" + CubeArcherLv.ToString ();
				}
				if (CubeNinjaLv > 1) {
					LvStr = LvStr + "\nd%" + CubeNinjaLv.ToString ();
				}
				// Zero stops the FixedUpdate countdown, so the list stays until something else
				// changes LvText.
				LvClearCt = 0;
				LvText.text = LvStr;
				RightText.text = ">";
				// Frees unreferenced assets between runs.
				Resources.UnloadUnusedAssets ();
			}
		}
		// EquipNum 1 to 7 pick a named equip; 0 or any other value shows the default name and
		// brings back the skill button at level 10 or above.
		if(EquipNameActive==true){
			EquipNameActive = false;
			if (CubeLv > 1) {
				if (CanvasScript.EquipNum != 0) {
					SonicBtn.gameObject.SetActive (false);
				}
				if (CanvasScript.EquipNum == 7) {
					EnemyStr = "EQUIP: LOVELY GUY";
				} else if (CanvasScript.EquipNum == 6) {
					EnemyStr = "EQUIP: LIZARD SKIN";
				} else if (CanvasScript.EquipNum == 5) {
					EnemyStr = "EQUIP: KNIGHT ARMOR";
				} else if (CanvasScript.EquipNum == 4) {
					EnemyStr = "EQUIP: KARATE DOU-GI";
				} else if (CanvasScript.EquipNum == 3) {
					EnemyStr = "EQUIP: NINJA SUITS";
				} else if (CanvasScript.EquipNum == 2) {
					EnemyStr = "EQUIP: ARCHER STYLE";
				} else if (CanvasScript.EquipNum == 1) {
					EnemyStr = "EQUIP: LANCER WEAR";
				} else {
					EnemyStr = "EQUIP: HERO CLOTH";
					if (CubeLv > 9) {
						SonicBtn.gameObject.SetActive (true);
					}
				}
				// Rebuilds the score text with EnemyStr appended and rebuilds LvStr with
				// experience progress.
				ShowAllState ();
			}
		}
		// Another script asks for a score redraw after changing EnemyStr; the text after death
		// keeps the game-over lines.
		if (EnemyDmgActive == true) {
			EnemyDmgActive = false;
			if (CubeScript.DeadActive == true) {
				ScoreText.text = EnemyStr + ScoreStr + "BEST " + BestDist.ToString () + "m\nTOTAL " + TotalDist.ToString () + "m\n\nGAME OVER!";
			} else {
				ScoreText.text = EnemyStr + ScoreStr;
			}
		}
		// ソニック使用
		if (SonicUseActive == true) {
			// Freezes play with timeScale 0 while the skill quad is shown at the current distance
			// and the camera zooms in; SonicCt ends the freeze 30 frames later.
			SonicUseActive = false;
			audioSource.PlayOneShot (audioClipWaza);
			QuadWaza.SetActive (true);
			QuadWaza.transform.localPosition = new Vector3 (CubeScript.MovePastPos, 100.0f, 10.0f);
			CameraScript.CameraZoomInActive = true;
			Time.timeScale = 0;
			SonicCt = 30;
			SonicStock--;
			// The maximum is recomputed from the level so the text reads, e.g., 1/3 after one use
			// at level 30.
			int SonicStockMax = Mathf.FloorToInt (CubeLv / 10);
			SonicText.text = SonicStock.ToString () + "/" + SonicStockMax.ToString () + "  z";
			// An empty stock disables the button until SonicRecovStart or the next idle pass
			// refills it.
			if (SonicStock < 1) {
				SonicBtn.GetComponent<Button> ().interactable = false;
			}
		}
		if (SonicCt > 0) {
			SonicCt--;
			if (SonicCt < 1) {
				QuadWaza.SetActive (false);
				CameraScript.CameraZoomOutActive = true;
				Time.timeScale = 1;
			}
		}
		// Shareボタン
		if (TweetCt > 0) {
			// The delay gives the capture requested in OnPointerTweetClick time to be written
			// before Share reads image.png from persistentDataPath.
			TweetCt--;
			if (TweetCt < 1) {
				SocialConnector.Share (" HERO Lv" + CubeLv.ToString () + " BEST:" + BestDist.ToString () + "m TOTAL:" + TotalDist.ToString () + "m #indiegame #BouncyBlade ", "appstore.com/BouncyBlade", Application.persistentDataPath + "/image.png");
			}
		}
		// レベルアップチェック
		if (( CubeLv * CubeLv * 2 + 1) <= CubeExp && CubeLv < 99) {
			CubeLv++;
			PlayerPrefs.SetInt ("CubeLv", CubeLv);
			LvStr = LvStr + "LV UP! a%" + CubeLv.ToString () + "\n";
			LvUpStart ();
			// A hero level-up refills skill stock, which can raise the maximum at each tenth
			// level.
			SonicRecovStart ();
		}
		if ((CubeLancerLv * CubeLancerLv + 4) <= CubeLancerExp && CubeLancerLv < 99) {
			CubeLancerLv++;
			PlayerPrefs.SetInt ("CubeLancerLv", CubeLancerLv);
			LvStr = LvStr + "LV UP! b%" + CubeLancerLv.ToString () + "\n";
			LvUpStart ();
		}
		if ((CubeArcherLv * CubeArcherLv + 3) <= CubeArcherExp && CubeArcherLv < 99) {
			CubeArcherLv++;
			PlayerPrefs.SetInt ("CubeArcherLv", CubeArcherLv);
			LvStr = LvStr + "LV UP! c%" + CubeArcherLv.ToString () + "\n";
			LvUpStart ();
		}
		if ((CubeNinjaLv * CubeNinjaLv + 2) <= CubeNinjaExp && CubeNinjaLv < 99) {
			CubeNinjaLv++;
			PlayerPrefs.SetInt ("CubeNinjaLv", CubeNinjaLv);
			LvStr = LvStr + "LV UP! d%" + CubeNinjaLv.ToString () + "\n";
			LvUpStart ();
		}
		// SE再生
		if (FireSeActive == true) {
			FireSeActive = false;
			audioSource.PlayOneShot (audioClipFire);
		}
		// A boss appearing also refills skill stock.
		if (BossOutSeActive == true) {
			BossOutSeActive = false;
			audioSource.PlayOneShot (audioClipBossOut);
			SonicRecovStart ();
		}
		if (FriendOutSeActive == true) {
			FriendOutSeActive = false;
			audioSource.PlayOneShot (audioClipFriendOut);
		}
		if (TapSeActive == true) {
			TapSeActive = false;
			audioSource.PlayOneShot (audioClipTap);
		}
		if (BeatSeActive == true) {
			BeatSeActive = false;
			audioSource.PlayOneShot (audioClipBeat);
		}
		// Hit is checked before jump and clears it, so a hit in the same frame drowns out the jump
		// sound.
		if (HitSeActive == true) {
			HitSeActive = false;
			JumpSeActive = false;
			audioSource.PlayOneShot (audioClipHit);
		}
		if (JumpSeActive == true) {
			JumpSeActive = false;
			audioSource.PlayOneShot (audioClipJump);
		}
		if (DeadSeActive == true) {
			DeadSeActive = false;
			audioSource.PlayOneShot (audioClipDead);
		}
		if (LvUpSeActive == true) {
			LvUpSeActive = false;
			audioSource.PlayOneShot (audioClipLvUp);
		}
		// Keyboard A and S act like the pause and share buttons.
		if (Input.GetKeyDown (KeyCode.A)) {
			OnPointerPauseClick ();
		}
		if (Input.GetKeyDown (KeyCode.S)) {
			OnPointerTweetClick ();
		}
	}
	/// <summary>
	/// Runs on the fixed timestep and halts at timeScale 0, so these countdowns pause with the
	/// game.
	/// </summary>
	void FixedUpdate () {
		// レベルアップ表示クリア
		if (LvClearCt > 0) {
			LvClearCt--;
			if (LvClearCt < 1) {
				// After death four blank lines are kept instead of an empty string.
				if (CubeScript.DeadActive == false) {
					LvStr = string.Empty;
				} else {
					LvStr = "\n\n\n\n";
				}
				LvText.text = LvStr;
				// The activeSelf check shows the banner and ad button only once per death.
				if(CubeScript.DeadActive == true && CubeScript.GravityActive == false && OwnAdBtn.gameObject.activeSelf == false){
					GoogleMobileAdsScript.BannerActive = true;
					OwnAdBtn.gameObject.SetActive (true);
				}
			}
			// For a player below level 2, the hint text alternates every 50 steps down from the
			// run start at 370 (320, 270, ... 70) and is reset when the countdown ends.
			if(CubeLv<2){
				if( LvClearCt == 320 || LvClearCt == 220 || LvClearCt == 120){
					RightText.text = ">\ny";
				}else if(LvClearCt == 270 || LvClearCt == 170 || LvClearCt == 70){
					RightText.text = ">\n\n\ny";
				}else if(LvClearCt < 1){
					RightText.text = ">";
				}
			}
		}
		// 敵HP表示クリア
		if (EnemyHpClearCt > 0) {
			EnemyHpClearCt--;
			if (EnemyHpClearCt < 1) {
				EnemyStr = string.Empty;
				if (CubeScript.DeadActive == true) {
					ScoreText.text = EnemyStr + ScoreStr + "BEST " + BestDist.ToString () + "m\nTOTAL " + TotalDist.ToString () + "m\n\nGAME OVER!";
				} else {
					ScoreText.text = EnemyStr + ScoreStr;
				}
				// Clearing the enemy text after the last boss triggers the ending flag once by
				// moving 2 to 3.
				if (DefeatLastBoss == 2) {
					DefeatLastBoss = 3;
					CubeScript.SaveThePrincess = true;
				}
			}
		}
	}
	/// <summary>
	/// Sets stock to its maximum; text and button are refreshed only if the skill counter is
	/// already in use.
	/// </summary>
	void SonicRecovStart(){		// レベルアップ＆ボス登場でストック回復
		SonicStock = Mathf.FloorToInt (CubeLv / 10);
		if (SonicText.text.Length > 1) {
			SonicText.text = SonicStock.ToString () + "/" + SonicStock.ToString () + "  z";
			SonicBtn.GetComponent<Button> ().interactable = true;
		}
	}
	/// <summary>
	/// Shows all level-up lines gathered in LvStr for 90 steps; several level-ups before they clear
	/// stack as separate lines.
	/// </summary>
	void LvUpStart(){
		LvUpSeActive = true;
		LvText.text = LvStr;
		LvClearCt = 90;
	}
	/// <summary>
	/// Each tap counts down on screen, e.g. the third tap shows "DELETE ALL? 8"; the eleventh
	/// consecutive tap resets every level, experience, distance and equip unlock in memory and
	/// PlayerPrefs.
	/// </summary>
	public void OnPointerDeleteClick() {	// 全データ消去
		audioSource.PlayOneShot(audioClipDead);
		DeleteCt++;
		int DeleteRestCt = 11 - DeleteCt;
		if(DeleteCt>10){
			DeleteCt=0;

			CubeLv=1;
			CubeExp=0;
			CubeLancerLv=1;
			CubeLancerExp=0;
			CubeArcherLv=1;
			CubeArcherExp=0;
			CubeNinjaLv=1;
			CubeNinjaExp=0;
			TotalDist=0;
			BestDist=0;

			PlayerPrefs.SetInt("CubeLv",		1);
			PlayerPrefs.SetInt("CubeExp",		0);
			PlayerPrefs.SetInt("CubeLancerLv",	1);
			PlayerPrefs.SetInt("CubeLancerExp",	0);
			PlayerPrefs.SetInt("CubeArcherLv",	1);
			PlayerPrefs.SetInt("CubeArcherExp",	0);
			PlayerPrefs.SetInt("CubeNinjaLv",	1);
			PlayerPrefs.SetInt("CubeNinjaExp",	0);
			PlayerPrefs.SetInt("TotalDist",		0);
			PlayerPrefs.SetInt("BestDist",		0);
			CanvasScript.EquipNum = 0;
			PlayerPrefs.SetFloat("EquipNum",0);
			CanvasScript.EquipA = 1;
			CanvasScript.EquipB = 0;
			CanvasScript.EquipC = 0;
			CanvasScript.EquipD = 0;
			CanvasScript.EquipE = 0;
			CanvasScript.EquipF = 0;
			CanvasScript.EquipG = 0;
			CanvasScript.EquipH = 0;
			PlayerPrefs.SetInt("EquipA",		1);
			PlayerPrefs.SetInt("EquipB",		0);
			PlayerPrefs.SetInt("EquipC",		0);
			PlayerPrefs.SetInt("EquipD",		0);
			PlayerPrefs.SetInt("EquipE",		0);
			PlayerPrefs.SetInt("EquipF",		0);
			PlayerPrefs.SetInt("EquipG",		0);
			PlayerPrefs.SetInt("EquipH",		0);
			CanvasScript.EquipCheck = true;
			
			// Toggles pause against the current time scale, after which every control is hidden
			// and the texts emptied.
			OnPointerPauseClick();
			PauseBtn.gameObject.SetActive(false);
			ResetBtn.gameObject.SetActive(false);
			TweetBtn.gameObject.SetActive(false);
			SonicBtn.gameObject.SetActive(false);
			SpinBtn.gameObject.SetActive(false);
			ScoreText.text	= string.Empty;
			LvText.text		= string.Empty;
			PauseText.text 	= ";";
			SonicText.text 	= string.Empty;
			HeroImageScript.UvChange = true;
		}else{
			HeroImageScript.UvChangeDead = true;
			ScoreText.text = "DELETE ALL? "+DeleteRestCt.ToString();
		}
	}
	/// <summary>
	/// The first tap locks autorotation to the current landscape side (Right saves 2, anything else
	/// 1); the next tap unlocks; the choice is saved.
	/// </summary>
	public void OnPointerScreenClick() {	// スクリーン回転ロック
		TapSeActive = true;

		if(ScreenLockNum<1){
			if( Screen.orientation == ScreenOrientation.LandscapeRight){
				ScreenLockNum = 2;
			}else{
				ScreenLockNum = 1;
			}
		}else{
			ScreenLockNum = 0;
		}
		PlayerPrefs.SetInt ("ScreenLockNum", ScreenLockNum);
		ScreenLockStart();
	}
	void ScreenLockStart ()
	{
		if(ScreenLockNum>0){		// スクリーン回転ロック
			ScreenText.text = ",";
			if(ScreenLockNum==2){
				Screen.autorotateToLandscapeLeft = false;
				Screen.autorotateToLandscapeRight = true;
			}else{
				Screen.autorotateToLandscapeLeft = true;
				Screen.autorotateToLandscapeRight = false;
			}
		}else{						// スクリーン回転ロック解除
			ScreenText.text = ".";
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = true;
		}
	}
	/// <summary>
	/// Only reopens the tutorial; the time scale is left as it is.
	/// </summary>
	public void OnPointerShowTutoClick() {	// あそびかた
		TapSeActive = true;
		TutoBtn.gameObject.SetActive(true);
	}
	/// <summary>
	/// Time resumes only when PauseBtn is hidden, as in the first-launch state from Start, so
	/// closing the tutorial mid-pause keeps the game paused.
	/// </summary>
	public void OnPointerTutoClick() {		// あそびかたウインドウをクリックで閉じる
		TapSeActive = true;
		TutoBtn.gameObject.SetActive(false);
		if(PauseBtn.gameObject.activeSelf==false){
			Time.timeScale = 1;
		}
	}
	/// <summary>
	/// Opens a fixed store page in the browser.
	/// </summary>
	public void OnPointerOwnAdClick() {	// 広告
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=OBLEVIA");
	}
	public void OnPointerRateClick() {	// レビューを書くボタン
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=OBLEVIA");
	}
	/// <summary>
	/// Ignored during the skill freeze, which also uses timeScale 0 and would otherwise be taken
	/// for a pause. A timeScale other than 0 pauses and shows the full state; 0 resumes and
	/// rebuilds the texts for the current phase.
	/// </summary>
	public void OnPointerPauseClick() {	// ポーズ　リスタート
		TapSeActive = true;
		if(SonicCt>0){
			return;	// ソニック発動中は無反応
		}
		if(Time.timeScale!=0){
			GoogleMobileAdsScript.BannerActive = true;
			Time.timeScale = 0;
			PausePanel.SetActive (true);
			ResetBtn.gameObject.SetActive (true);
			TweetBtn.gameObject.SetActive (true);
			HeroImage.SetActive (true);
			HeroPanel.SetActive (true);
			OwnAdBtn.gameObject.SetActive (true);
			if(CubeScript.DeadActive!=true){
				HeroImageScript.UvChange = true;
			}
			if(CubeScript.GravityActive!=true && CubeScript.DeadActive!=true){
				EquipPanel.SetActive (true);
			}
			EnemyStr = "PAUSE";
			PauseText.text 	= ";";
			ShowAllState();
		}else{
			Time.timeScale = 1;
			DeleteCt = 0;
			PausePanel.SetActive (false);
			EquipPanel.SetActive (false);
			EnemyStr = string.Empty;
			if(CubeScript.DeadActive!=true){
				GoogleMobileAdsScript.BannerInActive = true;
				HeroImage.SetActive (false);
				HeroPanel.SetActive (false);
				OwnAdBtn.gameObject.SetActive (false);
				if(CubeScript.GravityActive!=true){
					ScoreText.text = ScoreStr + "BEST " + BestDist.ToString () + "m\nTOTAL " + TotalDist.ToString () + "m";
					LvStr = "\n\n\n\na%" + CubeLv.ToString ();
					if (CubeLancerLv > 1) {
						LvStr = LvStr + "\nb%" + CubeLancerLv.ToString ();
					}
					if (CubeArcherLv > 1) {
						LvStr = LvStr + "\nc%" + CubeArcherLv.ToString ();
					}
					if (CubeNinjaLv > 1) {
						LvStr = LvStr + "\nd%" + CubeNinjaLv.ToString ();
					}
				}else{
					ScoreText.text = ScoreStr;
					LvStr = string.Empty;
				}
			}else{
				ScoreText.text = ScoreStr + "BEST " + BestDist.ToString () + "m\nTOTAL " + TotalDist.ToString () + "m\n\nGAME OVER!";
				LvStr = "\n\n\n\n";
			}
			if(CubeScript.GravityActive==true){
				ResetBtn.gameObject.SetActive (false);
				TweetBtn.gameObject.SetActive (false);
				LvStr = string.Empty;
			}
		}
		LvText.text = LvStr;
	}
	/// <summary>
	/// Rebuilds the score text with EnemyStr appended and LvStr with experience against the same
	/// targets as the level-up checks, e.g. "HERO EXP:40/51" at hero level 5; levels above 98 show
	/// MAX. It leaves writing LvText to the caller.
	/// </summary>
	void ShowAllState()
	{
		ScoreText.text = ScoreStr+ "BEST " + BestDist.ToString () + "m\nTOTAL " + TotalDist.ToString () + "m\n\n" + EnemyStr;
		if (CubeLv > 98) {
			LvStr = "\n\n\n\nHERO EXP: LV MAX! a%" + CubeLv.ToString ();
		} else {
			LvStr = "\n\n\n\nHERO EXP:" + CubeExp.ToString () + "/" + ((CubeLv * CubeLv * 2) + 1).ToString () + " a%" + CubeLv.ToString ();
		}
		if (CubeLancerLv > 1) {
			if (CubeLancerLv > 98) {
				LvStr = LvStr + "\nLANCER EXP: LV MAX! b%" + CubeLancerLv.ToString ();
			} else {
				LvStr = LvStr + "\nLANCER EXP:" + CubeLancerExp.ToString () + "/" + ((CubeLancerLv * CubeLancerLv) + 4).ToString () + " b%" + CubeLancerLv.ToString ();
			}
		}
		if (CubeArcherLv > 1) {
			if (CubeArcherLv > 98) {
				LvStr = LvStr + "\nARCHER EXP: LV MAX! c%" + CubeArcherLv.ToString ();
			} else {
				LvStr = LvStr + "\nARCHER EXP:" + CubeArcherExp.ToString () + "/" + ((CubeArcherLv * CubeArcherLv) + 3).ToString () + " c%" + CubeArcherLv.ToString ();
			}
		}
		if (CubeNinjaLv > 1) {
			if (CubeNinjaLv > 98) {
				LvStr = LvStr + "\nNINJA EXP: LV MAX! d%" + CubeNinjaLv.ToString ();
			} else {
				LvStr = LvStr + "\nNINJA EXP:" + CubeNinjaExp.ToString () + "/" + ((CubeNinjaLv * CubeNinjaLv) + 2).ToString () + " d%" + CubeNinjaLv.ToString ();
			}
		}
	}
	/// <summary>
	/// Requests a screenshot now and shares it 30 Update frames later through the TweetCt
	/// countdown.
	/// </summary>
	public void OnPointerTweetClick() {		// ツイート　（twi）
		TapSeActive = true;
		Application.CaptureScreenshot ("image.png");
		TweetCt = 30;
	}
}
