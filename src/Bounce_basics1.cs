/*
 * Moves a player piece that hops one grid step per tap in a timed stage, and handles everything
 * the piece touches. Right and left only aim the hop by setting endPos. Update starts the hop when
 * a tap is released and eases the piece toward endPos. Trigger contacts store checkpoints under
 * the LastRespawn key, pay a reward on the first clear, report the timer and open the game-over or
 * finish menu. Respawn later reads LastRespawn, spends 100 coins and puts the piece back at the
 * matching spawn point.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Bounce_basics1 : MonoBehaviour
{


	/// <summary>
	/// currentLerpTime is the hop's progress and lerpTime its length; perc is their ratio and also
	/// acts as the ready flag, because a new hop starts only while perc is exactly 1.
	/// </summary>
	private float lerpTime;
	private float currentLerpTime;

	public int scorevalue;

	/// <summary>
	/// seconds grows by 1000 for every 100 CountDown ticks, so it holds whole elapsed seconds times
	/// 1000; partofSeconds counts the ticks in between, from 0 to 99.
	/// </summary>
	public int seconds;
	public int partofSeconds;

	public string boardaddress;
	public string achievement;

	/// <summary>
	/// endPos is the hop target; Right, left and Respawn set it, and Update moves the piece toward
	/// it.
	/// </summary>
	Vector3 startPos;
	Vector3 endPos;
	float perc = 1;
	bool firstInput = false;


	public bool justJump = false;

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

	public GameObject real;
	public GameObject fake;

	/// <summary>
	/// Position and Euler rotation for checkpoints 1 to 4, read by Respawn; they are ints, so spawn
	/// points sit on whole units.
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

	void Awake ()
	{

		seconds = 0;
		partofSeconds = 0;
		endPos = transform.position;
		// Clears the checkpoint from an earlier run, so no checkpoint is stored until a Respawn
		// trigger is touched in this scene.
		ObscuredPrefs.DeleteKey ("LastRespawn");
		InvokeRepeating ("CountDown", 0f, 0.01f);

	}

	void CountDown ()
	{
		partofSeconds += 1;
		// Example: after 250 ticks, about 2.5 s, seconds is 2000 and partofSeconds is 50.
		if (partofSeconds == 100) {
			seconds = seconds + 1000;
			partofSeconds = 0;
		}
	}

		
	void Update ()
	{
		
		// Copies the score into the static Score.score every frame, so other code can read it
		// without a reference to this object.
		Score.score = scorevalue;

		if (Application.platform == RuntimePlatform.Android) {

			// timeScale is global and outlives a scene load, so it is reset here; otherwise a
			// pause set by gamestop would carry into C_Select.
			if (Input.GetKey (KeyCode.Escape)) {
				Application.LoadLevel ("C_Select");
				Time.timeScale = 1;
			}
		}


		// A tap starts a hop only after the previous hop is done (perc == 1); progress starts at
		// 0.2, so the first frame already covers part of the step.
		if (Input.GetMouseButtonUp (0) && perc == 1) {
			


			lerpTime = 1;
			currentLerpTime = 0.2f;
			firstInput = true;
		
			justJump = true;
		}

		// startPos is reset to the current position every frame, so the Lerp below covers a
		// fraction of the remaining distance, not a fixed path.
		startPos = gameObject.transform.position;


		if (firstInput) {
			// Example at 60 fps: progress rises about 0.133 per frame, so perc runs 0.33, 0.47,
			// 0.60, 0.73, 0.87; after that Lerp clamps values above 1 and the piece stays on
			// endPos.
			currentLerpTime += Time.deltaTime * 8;
			perc = currentLerpTime / lerpTime;

			gameObject.transform.position = Vector3.Lerp (startPos, endPos, perc);

			// The snap to 1 lets the next tap start before the piece lands exactly on endPos;
			// later frames cover the remaining gap.
			if (perc > 0.8) {
				perc = 1;
			}


			// Mathf.Round gives 1 once perc passes 0.5, so justJump clears about halfway through a
			// hop.
			if (Mathf.Round (perc) == 1) {

				justJump = false;
			}
		}
	}


	public void Right ()
	{


		// Faces the piece at zero rotation and aims one unit toward -z from its current position;
		// the hop itself waits for the tap handled in Update.
		gameObject.transform.rotation = Quaternion.Euler (0f, 0f, 0f);
		endPos = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 1f);
		Sound.Instance.playmove ();



	}
	public void  left ()
	{

		
		// Turns 90 degrees about y and aims one unit toward -x.
		gameObject.transform.rotation = Quaternion.Euler (0f, 90f, 0f);
		endPos = new Vector3 (transform.position.x - 1f, transform.position.y, transform.position.z);
		Sound.Instance.playmove ();


	}


	public void Restart ()
	{ 
		Sound.Instance.playerclcik ();
		// Drops the stored checkpoint before reloading, so the new run starts without one.
		ObscuredPrefs.DeleteKey ("LastRespawn");
		Application.LoadLevel (Application.loadedLevel);

	}


	public void Cselect ()
	{ 
		Application.LoadLevel ("C_Select");
		Sound.Instance.playerclcik ();
	}

		

	public void  Challenger ()
	{ 
		Application.LoadLevel ("C_Stage1");
		Sound.Instance.playerclcik ();
	}

	public void  Breaderbord ()
	{	
		
		GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI (boardaddress);
		Sound.Instance.playerclcik ();


	}


	public void  Achievements ()
	{ 
		

		GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI ();
		Sound.Instance.playerclcik ();
	}


	public void  AllAchievements ()
	{ 
	
		Social.ShowAchievementsUI ();
		Sound.Instance.playerclcik ();
	}


	public void  Allboard ()
	{ 

		Social.ShowLeaderboardUI ();
		Sound.Instance.playerclcik ();
	}


	public void GoMain ()
	{

		Application.LoadLevel ("Main");

	}

	public void gamestop () {
		stopbutton.SetActive(false);
		playbutton.SetActive(true);
		Left_B.SetActive(false);
		Right_B.SetActive(false);		
		// With timeScale at 0, Time.deltaTime is 0, so the hop in Update stops advancing; gameplay
		// sets it back to 1.
		Time.timeScale = 0;
		Sound.Instance.playerclcik ();

	}


	public void gameplay () {
		stopbutton.SetActive(true);
		playbutton.SetActive(false);
		Left_B.SetActive(true);
		Right_B.SetActive(true);
		Time.timeScale = 1;
		Sound.Instance.playerclcik ();
	}

	public void  Respawn ()
	{


		// The 100 coins are deducted whenever the balance allows; the piece is restored only when
		// LastRespawn is 1 to 4.
		ObscuredInt coin = ObscuredPrefs.GetInt ("coin");
		if (coin >= 100) {
			coin = coin - 100;
			ObscuredPrefs.SetInt ("coin", coin);
			ObscuredInt LastRespawn = ObscuredPrefs.GetInt ("LastRespawn");

			Vector3 spawn1 = new Vector3 (PX_spawn1, PY_spawn1, PZ_spawn1);
			Vector3 spawn2 = new Vector3 (PX_spawn2, PY_spawn2, PZ_spawn2);
			Vector3 spawn3 = new Vector3 (PX_spawn3, PY_spawn3, PZ_spawn3);
			Vector3 spawn4 = new Vector3 (PX_spawn4, PY_spawn4, PZ_spawn4);
		

			// Each branch swaps the wreck back for the live piece and restores the controls;
			// endPos is set along with the position so Update does not pull the piece toward the
			// old target.
			if (LastRespawn == 1) {


				real.SetActive (true);
				fake.SetActive (false);
				Menu.SetActive (false);

				Left_B.SetActive (true);
				Right_B.SetActive (true);
				stopbutton.SetActive (true);
		
		

				gameObject.transform.position = spawn1;
				endPos = spawn1;

				gameObject.transform.rotation = Quaternion.Euler (RX_spawn1, RY_spawn1, RZ_spawn1);
			}

			if (LastRespawn == 2) {

				real.SetActive (true);
				fake.SetActive (false);
				Menu.SetActive (false);

				Left_B.SetActive (true);
				Right_B.SetActive (true);
				stopbutton.SetActive (true);
		

				gameObject.transform.position = spawn2;
				endPos = spawn2;

				gameObject.transform.rotation = Quaternion.Euler (RX_spawn2, RY_spawn2, RZ_spawn2);
			}

			if (LastRespawn == 3) {
				real.SetActive (true);
				fake.SetActive (false);
				Menu.SetActive (false);

				Left_B.SetActive (true);
				Right_B.SetActive (true);
				stopbutton.SetActive (true);
		

				gameObject.transform.position = spawn3;
				endPos = spawn3;

				gameObject.transform.rotation = Quaternion.Euler (RX_spawn3, RY_spawn3, RZ_spawn3);
			}
			if (LastRespawn == 4) {

				real.SetActive (true);
				fake.SetActive (false);
				Menu.SetActive (false);

				Left_B.SetActive (true);
				Right_B.SetActive (true);
				stopbutton.SetActive (true);
		

				gameObject.transform.position = spawn4;
				endPos = spawn4;

				gameObject.transform.rotation = Quaternion.Euler (RX_spawn4, RY_spawn4, RZ_spawn4);
			}

		}
	}



	void OnTriggerEnter (Collider collision)
	{


		// These are separate ifs, not else-ifs, so a collider that matches several tags or names
		// runs every matching block.
		if (collision.transform.tag == "tutorialstart") {
			Application.LoadLevel ("Stage1");

		}
		if (collision.transform.tag == "tutorialend") {
			Application.LoadLevel ("Stage2");
		}
		if (collision.transform.tag == "tutorialstart2") {
			Application.LoadLevel ("Stage2");
		}
		if (collision.transform.tag == "tutorialend2") {

			ObscuredPrefs.SetInt ("tutorial", 1);
			Application.LoadLevel ("Stage3");
		}


		if (collision.gameObject.name == "Score") {
			// Each Score pickup lowers scorevalue by 1; Update then copies it into Score.score.
			scorevalue -= 1;
			Destroy (collision.gameObject); 
			
	

		}

		if (collision.transform.tag == "closeui") {
			CloseUI.SetActive (false);
		
		}
		if (collision.transform.tag == "openui") {
			CloseUI.SetActive (true);
		
		}

		if (collision.transform.tag == "carsound") {
			
			Sound.Instance.playercarsound ();	

		}
		if (collision.transform.tag == "carcrash") {
			Sound.Instance.playercarcrash ();
			
		}

		if (collision.transform.tag == "ReportScore") {

			Sound.Instance.playerclear ();

			// The value reported is the timer in seconds, not scorevalue.
			Social.ReportScore (seconds, boardaddress, (bool success) => {
			});

			Social.ReportProgress (achievement, 100.0, (bool success) => {
			});

			ObscuredInt clear = ObscuredPrefs.GetInt (ClearStage);

			// The ClearStage key is still 0 only on the first clear, so the 200-coin reward is
			// paid once. The SetInt after this block sets it to 1.
			if (clear == 0) {
				
				Sound.Instance.playercoin ();
				ObscuredInt coin = ObscuredPrefs.GetInt ("coin");
				ObscuredPrefs.SetInt ("coin", coin);
				coin = coin + 200;
				ObscuredPrefs.SetInt ("coin", coin);

			}
			ObscuredPrefs.SetInt (ClearStage, 1);


			// Opens the finish menu and hides the spawn, coin, move and pause controls.
			Menu.SetActive (true);
			finishUI.SetActive (true);
	

			SpawnUI.SetActive (false);
			CoinUI.SetActive (false);
			Left_B.SetActive (false);
			Right_B.SetActive (false);
			stopbutton.SetActive (false);
			playbutton.SetActive (false);
		}


		if (collision.gameObject.name == "Respawn1") {
			// Each checkpoint overwrites LastRespawn, so Respawn uses the one touched last.
			ObscuredPrefs.SetInt ("LastRespawn", 1);
			Sound.Instance.saverespawn ();

		}
		if (collision.gameObject.name == "Respawn2") {
			ObscuredPrefs.SetInt ("LastRespawn", 2);
			Sound.Instance.saverespawn ();
		}
		if (collision.gameObject.name == "Respawn3") {
			ObscuredPrefs.SetInt ("LastRespawn", 3);
			Sound.Instance.saverespawn ();
		}
		if (collision.gameObject.name == "Respawn4") {
			ObscuredPrefs.SetInt ("LastRespawn", 4);
			Sound.Instance.saverespawn ();
		}



		if (collision.transform.tag == "gameover") {

			Sound.Instance.playerdie ();

			// Swaps the live piece for the wreck and opens the menu; SpawnUI is shown only when
			// checkpoint 1 to 4 has been stored.
			real.SetActive (false);
			fake.SetActive (true);
			Menu.SetActive (true);
			CoinUI.SetActive (true);
			Left_B.SetActive (false);
			Right_B.SetActive (false);
			stopbutton.SetActive (false);
			playbutton.SetActive (false);
			ObscuredInt LastRespawn = ObscuredPrefs.GetInt ("LastRespawn");


			if (LastRespawn == 1) {
				CoinUI.SetActive (true);
				SpawnUI.SetActive (true);

			}

			if (LastRespawn == 2) {
				CoinUI.SetActive (true);
				SpawnUI.SetActive (true);
			}
			if (LastRespawn == 3) {
				CoinUI.SetActive (true);
				SpawnUI.SetActive (true);
			}
			if (LastRespawn == 4) {
				CoinUI.SetActive (true);
				SpawnUI.SetActive (true);
			}
			}


			

	}
}
