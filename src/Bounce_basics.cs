/*
 * Controls a hopping player piece in a Unity stage. The Right button faces it to 0° and sets a
 * target one unit along -Z, the left button faces it to 90° with a target one unit along -X, and a
 * tap release starts an eased hop there. A 100 Hz invoke builds the time sent to the leaderboard.
 * OnTriggerEnter reacts to tags and names: tutorial scene loads, checkpoint saving in
 * ObscuredPrefs, death, and stage clear with score, achievement and a first-clear coin bonus.
 * Respawn trades 100 coins for a return to the saved checkpoint, and gamestop and gameplay pause
 * and resume through Time.timeScale.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using GooglePlayGames;
public class Bounce_basics : MonoBehaviour {


	/// <summary>
	/// Hop progress: perc is currentLerpTime divided by lerpTime, and Update lerps toward endPos by
	/// that fraction.
	/// </summary>
	float lerpTime;
	float currentLerpTime;
	/// <summary>
	/// Written to Score.score each frame; each Score pickup takes one off it.
	/// </summary>
	public int scorevalue;
	/// <summary>
	/// Elapsed whole seconds times 1000, sent by ReportScore; partofSeconds counts the 0.01 s ticks
	/// not yet making a full second.
	/// </summary>
	public int seconds;
	public int partofSeconds;
	public string boardaddress;
	public string achievement;

	/// <summary>
	/// endPos is where the piece is drawn every frame once firstInput is set; startPos is reset to
	/// the current position each frame before lerping.
	/// </summary>
	Vector3 startPos,endPos;
	bool firstInput;
	public bool justJump;
	/// <summary>
	/// Initial 1 lets the first tap through; Update sets it back to 1 past 0.8 so the next tap can
	/// start a hop.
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
	/// Swapped on death and on Respawn: real for the live piece, fake shown in its place after
	/// death.
	/// </summary>
	public GameObject real;
	public GameObject fake;
	/// <summary>
	/// Spawn position and Euler angles for checkpoint 1; the three groups below do the same for
	/// checkpoints 2 to 4.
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
		// Seeding endPos with the start position keeps the first hop from heading to the origin if
		// no direction was chosen yet.
		endPos = transform.position;
		// Removes any checkpoint saved in an earlier run, so death shows no respawn panel until a
		// Respawn object is touched.
		ObscuredPrefs.DeleteKey ("LastRespawn");
		InvokeRepeating("CountDown", 0f, 0.01f);
	} 
	private void CountDown(){
		// Example: 100 ticks give seconds 1000 and reset partofSeconds to 0; 350 ticks give 3000
		// and 50.
		partofSeconds++;
		if (partofSeconds == 100) {
			seconds += 1000;
			partofSeconds = 0;
		}
	}
	void  Update(){

		Score.score = scorevalue;
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKey(KeyCode.Escape)) {
				Application.LoadLevel ("C_Select");
				// timeScale goes back to 1 so a paused game does not carry a zero time scale into
				// the loaded scene.
				Time.timeScale = 1;
			}
		}

		// Only accepted once perc is 1 again; 0.2 is a head start so the hop is visibly under way
		// on its first frame.
		if (Input.GetMouseButtonUp (0) && perc == 1) {
			lerpTime = 1;
			currentLerpTime = 0.2f;
			firstInput = true;
			justJump = true;
		}
		// Because startPos follows the piece, each frame covers part of what is left, giving a
		// fast start and slow finish.
		startPos = this.gameObject.transform.position;
		
		
		if (firstInput == true) {
			// Worked at 30 fps (dt about 0.033): perc is about 0.47, then 0.73, then 1.0; the
			// third frame passes 0.8 and reaches the target, and perc stays 1 after that since
			// Lerp clamps larger values.
			currentLerpTime += Time.deltaTime*8;
			perc = currentLerpTime / lerpTime;
			this.gameObject.transform.position = Vector3.Lerp (startPos, endPos, perc);
			if (perc > 0.8) {
				perc = 1;
			}
			// justJump stays true from the release until perc rounds to 1, letting other code tell
			// a hop in progress.
			if (Mathf.Round(perc) == 1) {
				justJump = false;
			}
		}


	
	}


	//button
	
	public void Right(){
		// Sets only facing and target; the hop waits for the next mouse release in Update, and the
		// target is taken from the current position, so it can be off-grid if pressed mid-hop.
		this.gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
		endPos = new Vector3(this.transform.position.x,this.transform.position.y, this.transform.position.z-1);
		Sound.Instance.playmove ();
	}
	
	
	public void left(){
		this.gameObject.transform.rotation = Quaternion.Euler(0, 90, 0);
		endPos = new Vector3(this.transform.position.x-1,this.transform.position.y, this.transform.position.z);
		Sound.Instance.playmove ();
	}


	public void Restart(){
		Sound.Instance.playerclcik ();
		// Clearing LastRespawn before the reload means the fresh run starts with no checkpoint.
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
		// boardaddress also names the leaderboard that ReportScore posts seconds to.
		PlayGamesPlatform.Instance.ShowLeaderboardUI(boardaddress);
		Sound.Instance.playerclcik ();
	}
	
	
	public void Achievements(){
		PlayGamesPlatform.Instance.ShowAchievementsUI();
		Sound.Instance.playerclcik ();
	}
	
	
	public void AllAchievements(){
		Social.ShowAchievementsUI ();
		Sound.Instance.playerclcik ();
	}
	
	public void Allboard(){
		Social.ShowLeaderboardUI ();
		Sound.Instance.playerclcik ();
	}
	
	public void GoMain(){
		Application.LoadLevel ("Main");
	}
	public void gamestop(){
		stopbutton.SetActive (false);
		playbutton.SetActive (true);
		Left_B.SetActive (false);
		Right_B.SetActive (false);
		// A zero time scale makes Time.deltaTime zero, so the hop lerp stops advancing until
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
		// Needs at least 100 coins, else returns without change; the deduction is saved before
		// LastRespawn is checked.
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
				// Setting endPos along with the position stops Update from sliding the piece back
				// toward the target it had before dying.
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
		/// Checks are independent ifs with no early return, so several can fire for one contact.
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
			// Destroyed on contact so the same pickup cannot lower scorevalue twice.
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
			// An unset ClearStage key reads as 0, so the 200-coin bonus is paid once per stage;
			// for example, 40 coins becomes 240, and the key is set to 1 after.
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
		// Later Respawn objects overwrite earlier ones, so Respawn returns to the most recent
		// checkpoint touched.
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
			ObscuredPrefs.SetInt ("LastRespawn",4);
			Sound.Instance.saverespawn();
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
			// SpawnUI is turned on only for a saved checkpoint 1 to 4; with none saved it keeps
			// its current state.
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
