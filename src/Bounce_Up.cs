/*
 * Moves a hopping player piece in a Unity stage. A tap starts an eased hop toward a target cell,
 * and the Right and left buttons set that target one unit along +X or +Z. A repeating invoke
 * counts elapsed time for the leaderboard. Trigger contacts drive the rest: tutorial tags load
 * scenes, named Respawn objects store a checkpoint index in ObscuredPrefs, the gameover tag swaps
 * the real piece for the fake one and opens the menu, and ReportScore posts time and achievement
 * progress and grants a one-time coin reward. Respawn later spends 100 coins to return the piece
 * to the stored checkpoint, and pause works through Time.timeScale.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using GooglePlayGames;
public class Bounce_Up : MonoBehaviour {


	/// <summary>
	/// lerpTime is the length of a hop in lerp units and currentLerpTime its progress; Update
	/// divides them to get perc.
	/// </summary>
	float lerpTime;
	float currentLerpTime;
	/// <summary>
	/// Copied into Score.score every frame and lowered by one per Score pickup, so its start value
	/// is whatever the Inspector holds.
	/// </summary>
	public int scorevalue;
	/// <summary>
	/// Grows by 1000 per 100 CountDown ticks, so it holds elapsed whole seconds times 1000;
	/// partofSeconds counts the ticks in between.
	/// </summary>
	public int seconds;
	public int partofSeconds;
	public string boardaddress;
	public string achievement;
	/// <summary>
	/// endPos is the target Update pulls the piece toward every frame once the first hop has begun;
	/// startPos is refreshed to the current position each frame.
	/// </summary>
	Vector3 startPos,endPos;
	bool firstInput;
	public bool justJump;
	/// <summary>
	/// Starting at 1 lets the very first tap through, and it is forced back to 1 near the end of
	/// each hop to reopen input.
	/// </summary>
	float perc = 1;
	public GameObject CloseUI;
	public GameObject OpenUI;
	public GameObject Menu;
	public GameObject Left_B;
	public GameObject Right_B;
	public GameObject SpawnUI;
	public GameObject CoinUI;
	public GameObject finishUI;
	public GameObject stopbutton;
	public GameObject playbutton;
	public string ClearStage;
	/// <summary>
	/// real and fake are always set opposite each other: death shows fake, Respawn shows real
	/// again.
	/// </summary>
	public GameObject real;
	public GameObject fake;
	/// <summary>
	/// Position and Euler rotation for checkpoints 1 to 4, chosen in Respawn by the stored
	/// LastRespawn value.
	/// </summary>
	public int PX_spawn1;
	public int PY_spawn1;
	public int PZ_spawn1;
	public int RX_spawn1;
	public int RY_spawn1;
	public int RZ_spawn1;

	public int PX_spawn2;
	public int PY_spawn2;
	public int PZ_spawn2;
	public int RX_spawn2;
	public int RY_spawn2;
	public int RZ_spawn2;

	public int PX_spawn3;
	public int PY_spawn3;
	public int PZ_spawn3;
	public int RX_spawn3;
	public int RY_spawn3;
	public int RZ_spawn3;

	public int PX_spawn4;
	public int PY_spawn4;
	public int PZ_spawn4;
	public int RX_spawn4;
	public int RY_spawn4;
	public int RZ_spawn4;



	private void Awake(){
		seconds = 0;
		partofSeconds = 0;
		// Without this, a tap before any direction button would pull the piece toward the origin,
		// the default endPos.
		endPos = transform.position;
		// Clearing the stored checkpoint on load means a death before touching any Respawn object
		// leaves the respawn panel hidden.
		ObscuredPrefs.DeleteKey ("LastRespawn");
		InvokeRepeating("CountDown", 0f, 0.01f);
	} 
	private void CountDown(){
		// Example: after 250 ticks seconds is 2000 and partofSeconds is 50, so the reported time
		// is rounded down to whole seconds.
		partofSeconds++;
		if (partofSeconds == 100) {
			seconds += 1000;
			partofSeconds = 0;
		}
	}
	void Update(){
		Score.score = scorevalue;
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKey(KeyCode.Escape)) {
				Application.LoadLevel ("C_Select");
				// Resetting timeScale keeps a game paused by gamestop from staying frozen in the
				// loaded scene.
				Time.timeScale = 1;
			}
		}


		// A release starts a hop only when the last one is done; currentLerpTime starts at 0.2 so
		// the first frame already moves a good share of the way.
		if (Input.GetMouseButtonUp (0) && perc == 1) {
			lerpTime = 1;
			currentLerpTime = 0.2f;
			firstInput = true;
			justJump = true;
		}
		// Lerping from the current position each frame, not a fixed start, makes each step cover a
		// share of the remaining distance, an ease-out.
		startPos = this.gameObject.transform.position;
		if (firstInput == true) {
			// At 60 fps (dt about 0.0167) perc runs about 0.33, 0.47, 0.60, 0.73, 0.87; on the
			// fifth frame it passes 0.8 and is snapped to 1, and later frames lerp with t above 1,
			// which Vector3.Lerp clamps, so the piece lands exactly on endPos.
			currentLerpTime += Time.deltaTime*8;
			perc = currentLerpTime / lerpTime;
			this.gameObject.transform.position = Vector3.Lerp (startPos, endPos, perc);
			if (perc > 0.8) {
				perc = 1;
			}
			// justJump clears once perc rounds to 1, which can happen before the snap, on frames
			// where perc is in the upper half.
			if (Mathf.Round(perc) == 1) {
				justJump = false;
			}
		}


	
	}



	//button
	public void Right(){
		// Only the facing and target change here; the move itself starts on the mouse release
		// Update sees, and the target is one unit along +X from the current, possibly mid-hop,
		// position.
		this.gameObject.transform.rotation = Quaternion.Euler(0, 90, 0);
		endPos = new Vector3(this.transform.position.x + 1,this.transform.position.y, this.transform.position.z);
		Sound.Instance.playmove ();
	}


	public void left(){
		this.gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
		endPos = new Vector3(this.transform.position.x,this.transform.position.y, this.transform.position.z + 1);
		Sound.Instance.playmove ();
	}


	public void Restart(){
		Sound.Instance.playerclcik ();
		ObscuredPrefs.DeleteKey ("LastRespawn");
		Application.LoadLevel(Application.loadedLevel);
	}


	public void Cselect(){
		Application.LoadLevel ("C_Select");
		Sound.Instance.playerclcik ();
	}

	public void Challenger(){
		Application.LoadLevel ("C_Stage1");
		Sound.Instance.playerclcik ();
	}

	public void Breaderbord(){
		// boardaddress is the leaderboard id used here and for ReportScore in OnTriggerEnter.
		PlayGamesPlatform.Instance.ShowLeaderboardUI(boardaddress);
	}


	public void Achievements(){
		PlayGamesPlatform.Instance.ShowAchievementsUI();
	}


	public void AllAchievements(){
		Social.ShowAchievementsUI ();
	}

	public void Allboard(){
		Social.ShowLeaderboardUI ();
	}

	public void GoMain(){
		Application.LoadLevel ("Main");
	}
	public void gamestop(){
		stopbutton.SetActive (false);
		playbutton.SetActive (true);
		Left_B.SetActive (false);
		Right_B.SetActive (false);
		// With timeScale 0, Time.deltaTime is zero, so a hop in progress halts in place until
		// gameplay restores 1.
		Time.timeScale = 0;
		Sound.Instance.playerclcik ();
	}
	public void gameplay(){
		stopbutton.SetActive (true);
		playbutton.SetActive (false);
		Left_B.SetActive (true);
		Right_B.SetActive (true);
		Time.timeScale = 1;
		Sound.Instance.playerclcik ();
	}
	public void Respawn(){
		// With fewer than 100 coins nothing happens; the coins are taken before the checkpoint
		// index is read.
		ObscuredInt Coin = ObscuredPrefs.GetInt ("coin");
		if (Coin >= 100) {
			Coin = Coin - 100;
			ObscuredPrefs.SetInt ("coin", Coin);
			ObscuredInt LastRespawn = ObscuredPrefs.GetInt ("LastRespawn");
			if (LastRespawn == 1) {
				real.SetActive (true);
				fake.SetActive (false);
				Menu.SetActive (false);
				Left_B.SetActive (true);
				Right_B.SetActive (true);
				stopbutton.SetActive (true);
				this.gameObject.transform.position = new Vector3 (PX_spawn1, PY_spawn1, PZ_spawn1);
				// endPos must move too, since Update keeps lerping toward it and would otherwise
				// drag the piece back toward its old target.
				this.endPos =  new Vector3 (PX_spawn1, PY_spawn1, PZ_spawn1);
				this.gameObject.transform.rotation = Quaternion.Euler (RX_spawn1, RY_spawn1, RZ_spawn1);
			}
			if (LastRespawn == 2) {
				real.SetActive (true);
				fake.SetActive (false);
				Menu.SetActive (false);
				Left_B.SetActive (true);
				Right_B.SetActive (true);
				stopbutton.SetActive (true);
				this.gameObject.transform.position = new Vector3 (PX_spawn2, PY_spawn2, PZ_spawn2);
				this.endPos =  new Vector3 (PX_spawn2, PY_spawn2, PZ_spawn2);
				this.gameObject.transform.rotation = Quaternion.Euler (RX_spawn2, RY_spawn2, RZ_spawn2);
			}
			if (LastRespawn == 3) {
				real.SetActive (true);
				fake.SetActive (false);
				Menu.SetActive (false);
				Left_B.SetActive (true);
				Right_B.SetActive (true);
				stopbutton.SetActive (true);
				this.gameObject.transform.position = new  Vector3 (PX_spawn3, PY_spawn3, PZ_spawn3);
				this.endPos =  new Vector3 (PX_spawn3, PY_spawn3, PZ_spawn3);
				this.gameObject.transform.rotation = Quaternion.Euler (RX_spawn3, RY_spawn3, RZ_spawn3);
			}
			if (LastRespawn == 4) {
				real.SetActive (true);
				fake.SetActive (false);
				Menu.SetActive (false);
				Left_B.SetActive (true);
				Right_B.SetActive (true);
				stopbutton.SetActive (true);
				this.gameObject.transform.position = new Vector3 (PX_spawn4, PY_spawn4, PZ_spawn4);
				this.endPos =  new Vector3 (PX_spawn4, PY_spawn4, PZ_spawn4);
				this.gameObject.transform.rotation = Quaternion.Euler (RX_spawn4, RY_spawn4, RZ_spawn4);
			}
		}
	}

	/// <summary>
	/// Each check is a separate if, so one collider may match both a tag check and a name check in
	/// the same call.
	/// </summary>
	public void  OnTriggerEnter(Collider collision){

		if(collision.transform.tag == "tutorialstart") {
			Application.LoadLevel ("Stage1");
		}
		if(collision.transform.tag == "tutorialend") {
			Application.LoadLevel ("Stage2");
		}
		if(collision.transform.tag == "tutorialstart2") {
			Application.LoadLevel ("Stage2");
		}
		if(collision.transform.tag == "tutorialend2") {
			ObscuredPrefs.SetInt("tutorial",1);
			Application.LoadLevel ("Stage3");
		}

		if(collision.gameObject.name == "Score"){
			scorevalue = scorevalue-1;
			// Destroying the pickup stops it from triggering again.
			Object.Destroy(collision.gameObject);
			
		}
		if(collision.transform.tag == "closeui") {
			CloseUI.SetActive(false);
		}
		if(collision.transform.tag == "openui") {
			CloseUI.SetActive(true);
		}
		if(collision.transform.tag == "carsound") {
			Sound.Instance.playercarsound ();
		}
		if(collision.transform.tag == "carcrash") {
			Sound.Instance.playercarcrash ();
		}
		if(collision.transform.tag == "ReportScore") {
			Sound.Instance.playerclear();
			//score
			Social.ReportScore (seconds, boardaddress, (bool success) => {
			});
			Social.ReportProgress (achievement, 100.0f, (bool success) => {
			});
			// GetInt gives 0 for a key never set, so the 200-coin bonus is paid only on the first
			// clear of the stage named by ClearStage; for example, 150 coins becomes 350.
			ObscuredInt clearstage = ObscuredPrefs.GetInt(ClearStage);
			if (clearstage == 0){
				Sound.Instance.playercoin();
				ObscuredInt coinUp = ObscuredPrefs.GetInt("coin");
				ObscuredPrefs.SetInt("coin",coinUp);
				coinUp = coinUp + 200;
				ObscuredPrefs.SetInt("coin",coinUp);
			}
			ObscuredPrefs.SetInt (ClearStage, 1);
			Menu.SetActive (true);
			finishUI.SetActive(true);
			SpawnUI.SetActive(false);
			CoinUI.SetActive(false);
			Left_B.SetActive (false);
			Right_B.SetActive (false);
			stopbutton.SetActive (false);
			playbutton.SetActive (false);
		}
		// Each Respawn object overwrites the stored index, so the last one touched is the one
		// Respawn uses.
		if(collision.gameObject.name == "Respawn1"){
			ObscuredPrefs.SetInt ("LastRespawn",1);
			Sound.Instance.saverespawn();

		}
		if(collision.gameObject.name == "Respawn2"){
			ObscuredPrefs.SetInt ("LastRespawn",2);
			Sound.Instance.saverespawn();

		}
		if(collision.gameObject.name == "Respawn3"){
			ObscuredPrefs.SetInt ("LastRespawn",3);
			Sound.Instance.saverespawn();

		}
		if(collision.gameObject.name == "Respawn4"){
			Sound.Instance.saverespawn();
			ObscuredPrefs.SetInt ("LastRespawn",4);
		}
		if(collision.transform.tag == "gameover") {
			Sound.Instance.playerdie ();
			real.SetActive (false);
			fake.SetActive (true);
			Menu.SetActive (true);
			CoinUI.SetActive (true);
			Left_B.SetActive (false);
			Right_B.SetActive (false);
			stopbutton.SetActive (false);
			playbutton.SetActive (false);
			// The respawn panel is shown only when a checkpoint 1 to 4 was reached; with 0 it is
			// left as it was.
			ObscuredInt LastRespawn = ObscuredPrefs.GetInt ("LastRespawn");
				if (LastRespawn == 1) {
					CoinUI.SetActive(true);
					SpawnUI.SetActive(true);
				}
				if (LastRespawn == 2) {
					CoinUI.SetActive(true);
					SpawnUI.SetActive(true);
				}
				if (LastRespawn == 3) {
					CoinUI.SetActive(true);
					SpawnUI.SetActive(true);
				}
				if (LastRespawn == 4) {
					CoinUI.SetActive(true);
					SpawnUI.SetActive(true);
			}

		}
	}
}
