/*
 * Drives the player through a stage. Each mouse release glides it toward a target set by the Right
 * and left buttons, using the same stepping as the grid mover but with no arrow-key input. It runs
 * a stage timer, records the last checkpoint touched, sells a respawn there for saved coins, and
 * shows the pause, death and finish menus. State lives in ObscuredPrefs under "coin",
 * "LastRespawn", "tutorial" and the stage's ClearStage key. "LastRespawn" is cleared on Awake and
 * on Restart, so a fresh run starts without a checkpoint.
 */
using UnityEngine;
using System;using CodeStage.AntiCheat;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class Bounce_down : MonoBehaviour
{
	
	float lerpTime;
	float currentLerpTime;
	public int scorevalue;
	public int seconds;
	public int partofSeconds;
	public string boardaddress;
	public string achievement;
	Vector3 startPos;
	Vector3 endPos;
	float perc = 1f;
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

	public int PX_spawn1, PY_spawn1, PZ_spawn1, RX_spawn1 , RY_spawn1, RZ_spawn1;
	public int PX_spawn2, PY_spawn2, PZ_spawn2, RX_spawn2 , RY_spawn2, RZ_spawn2;
	public int PX_spawn3, PY_spawn3, PZ_spawn3, RX_spawn3 , RY_spawn3, RZ_spawn3;
	public int PX_spawn4, PY_spawn4, PZ_spawn4, RX_spawn4 , RY_spawn4, RZ_spawn4;

	

	void Awake()
	{
		seconds = 0;
		partofSeconds = 0;
		endPos = transform.position;
		ObscuredPrefs.DeleteKey("LastRespawn");
		// CountDown runs every 0.01 s of game time. InvokeRepeating follows Time.timeScale, so
		// pausing with gamestop also halts the timer.
		InvokeRepeating("CountDown",0f,0.01f);

	}
	/// <summary>
	/// partofSeconds counts hundredths. Every 100 calls it wraps to 0 and adds 1000 to seconds, so
	/// 2.5 s of play gives 2000; this is the value reported to the leaderboard.
	/// </summary>
	void CountDown()
	{
		partofSeconds++;
		if (partofSeconds == 100)
		{
			seconds = seconds + 1000;
			partofSeconds = 0;
		}
	}
		
	void Update()
	{
	   Score.score = scorevalue;
	   // The time scale is set back to 1 because Time.timeScale is global, and a paused game would
	   // otherwise carry a scale of 0 into the next scene.
	   if(Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)){
			Application.LoadLevel("C_Select");
			Time.timeScale = 1;
		}
	   // Same glide as the grid mover: a release after the previous glide has settled restarts the
	   // timer at 0.2 and raises justJump for other components to read.
	   if (Input.GetMouseButtonUp (0) && perc == 1f)
		{
			lerpTime = 1f;
			currentLerpTime = 0.2f;
			firstInput = true;
			justJump = true;
	
		}
       
		// Lerp starts from the live position each frame. An endPos set by Right, left or Respawn
		// is therefore approached gradually only right after a release, and reached at once
		// otherwise.
		startPos = gameObject.transform.position;
	    
	 
		if (firstInput == true)
		{
			currentLerpTime += Time.deltaTime * 8f;
			perc = currentLerpTime / lerpTime;
			gameObject.transform.position = Vector3.Lerp (startPos, endPos, perc);
			if(perc > 0.8)
			{
				perc = 1f;
			}

			if(Mathf.Round(perc) == 1f)
			{
				justJump = false;
			}

		}


	}
		
	/// <summary>
	/// Each press turns the player and sets a target one unit from where it stands now, not from
	/// the old target. The movement itself happens in Update.
	/// </summary>
	public void Right()
	{
		gameObject.transform.rotation = Quaternion.Euler (0f, -90f, 0f);
		endPos = new Vector3 (transform.position.x , transform.position.y, transform.position.z - 1f);
		Sound.Instance.playmove ();
		
	}
	public void left()
	{
		gameObject.transform.rotation = Quaternion.Euler (0f,0f , 0f);
		endPos = new Vector3 (transform.position.x - 1f , transform.position.y, transform.position.z );
		Sound.Instance.playmove ();
		

	}
	/// <summary>
	/// The checkpoint is cleared before reloading so the new run starts without one. Awake clears
	/// it again after the load.
	/// </summary>
	public void Restart()
	{
		Sound.Instance.playerclcik ();
		ObscuredPrefs.DeleteKey("LastRespawn");
		Application.LoadLevel (Application.loadedLevel);
		
	}
	
	public void Cselect()
	{
		Application.LoadLevel ("C_Select");
		Sound.Instance.playerclcik ();
	}
	public void Challenger()
	{
		Application.LoadLevel ("C_Stage1");
		Sound.Instance.playerclcik ();
	}
	public void Breaderbord()
	{ 
		// Opens the leaderboard whose id is in boardaddress, while Allboard shows every
		// leaderboard through the generic Social API.
		GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI (boardaddress);
	}
	public void Achievements()
	{
		GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI ();
	}
	public void AllAchievements()
	{
		Social.ShowAchievementsUI ();
	}
	public void Allboard()
	{ 

		Social.ShowLeaderboardUI ();
	}

	public void GoMain()
	{
		Application.LoadLevel ("Main");
	}
	public void gamestop()
	{
		// Pausing hides the direction buttons so no target can be set while time is frozen.
		// gameplay reverses each of these steps.
		stopbutton.SetActive (false);
		playbutton.SetActive(true);
		
		Left_B.SetActive (false);
		Right_B.SetActive (false);
		Time.timeScale = 0f; 
		Sound.Instance.playerclcik ();
	}
	public void gameplay()
	{
		stopbutton.SetActive (true);
		playbutton.SetActive(false);
		
		
		Left_B.SetActive (true);
		Right_B.SetActive (true);
		
		Time.timeScale = 1.0f;
		Sound.Instance.playerclcik ();
	}
	


	/// <summary>
	/// A respawn costs 100 coins, and with fewer nothing happens. The coins are deducted and saved
	/// before the stored checkpoint number is read, and only numbers 1 to 4 move the player.
	/// </summary>
	public void Respawn()
	{
		
		ObscuredInt coinvalue = ObscuredPrefs.GetInt ("coin");
		
		if(coinvalue >= 100)
		{
			coinvalue -= 100;
			ObscuredPrefs.SetInt("coin",coinvalue);
			ObscuredInt lastrespawn = ObscuredPrefs.GetInt ("LastRespawn");
			
			if(lastrespawn == 1)
			{
				real.SetActive(true);
				fake.SetActive(false);
				
				Menu.SetActive (false);
				Left_B.SetActive(true);
				Right_B.SetActive (true);
				stopbutton.SetActive (true);
				Vector3 a = new Vector3(PX_spawn1,PY_spawn1,PZ_spawn1);
				this.gameObject.transform.position = a;
				// endPos must match the new position, or the Lerp in Update would pull the player
				// straight back to where it died.
				endPos = a;
				// The spawn rotation is built from the inspector's integer Euler angles, so only
				// whole degrees can be set.
				this.gameObject.transform.rotation = Quaternion.Euler(RX_spawn1,RY_spawn1,RZ_spawn1);
			}
			if(lastrespawn == 2)
			{
				real.SetActive(true);
				fake.SetActive(false);
				
				Menu.SetActive (false);
				Left_B.SetActive(true);
				Right_B.SetActive (true);
				stopbutton.SetActive (true);
				Vector3 a = new Vector3(PX_spawn2,PY_spawn2,PZ_spawn2);
				this.gameObject.transform.position = a;
				endPos = a;
				this.gameObject.transform.rotation = Quaternion.Euler(RX_spawn2,RY_spawn2,RZ_spawn2);
			}
			if(lastrespawn == 3)
			{
				real.SetActive(true);
				fake.SetActive(false);
				
				Menu.SetActive (false);
				Left_B.SetActive(true);
				Right_B.SetActive (true);
				stopbutton.SetActive (true);
				Vector3 a = new Vector3(PX_spawn3,PY_spawn3,PZ_spawn3);
				this.gameObject.transform.position = a;
				endPos = a;
				this.gameObject.transform.rotation = Quaternion.Euler(RX_spawn3,RY_spawn3,RZ_spawn3);
			}
			if(lastrespawn == 4)
			{
				real.SetActive(true);
				fake.SetActive(false);
				
				Menu.SetActive (false);
				Left_B.SetActive(true);
				Right_B.SetActive (true);
				stopbutton.SetActive (true);
				Vector3 a = new Vector3(PX_spawn4,PY_spawn4,PZ_spawn4);
				this.gameObject.transform.position = a;
				endPos = a;
				this.gameObject.transform.rotation = Quaternion.Euler(RX_spawn4,RY_spawn4,RZ_spawn4);
			}
			
			
			
		}
		
	}
		

		
	
	
	/// <summary>
	/// Every check here is independent, so one contact can match both a tag test and a name test.
	/// The tutorial tags chain the tutorial scenes together.
	/// </summary>
	public void OnTriggerEnter (Collider collision)
	{
	
		if (collision.transform.tag == "tutorialstart")
		{
			Application.LoadLevel ("Stage1");	
		}
		if (collision.transform.tag == "tutorialend")
		{
			Application.LoadLevel ("Stage2");	
		}
		if (collision.transform.tag == "tutorialstart2")
		{
			Application.LoadLevel ("Stage2");	
		}
		if (collision.transform.tag == "tutorialend2")
		{
			// The tutorial flag is saved before Stage3 loads, so it is stored even though this
			// scene is then replaced.
			ObscuredPrefs.SetInt ("tutorial",1);	
			Application.LoadLevel ("Stage3");	
		}

		if (collision.gameObject.name == "Score") {
			// Unlike the grid mover, a Score pickup here lowers the count by one.
			scorevalue--;
			Destroy (collision.gameObject);
			}
			
		if (collision.transform.tag == "closeui") {
			CloseUI.SetActive (false);
			}
		if (collision.transform.tag == "openui") {
				CloseUI.SetActive (true);
			}
		
		if (collision.transform.tag == "carsound") {
			Sound.Instance.playercarsound();
		}
		if (collision.transform.tag == "carcrash") {
			Sound.Instance.playercarcrash();
		}
		if (collision.transform.tag == "ReportScore") 
		{
			Sound.Instance.playerclear();
			// Both reports ignore their success flag, and the achievement is reported at full 100
			// percent progress in one step.
			Social.ReportScore (seconds, boardaddress, (bool success) => {
				
			});
			
			Social.ReportProgress(achievement,100.0f, (bool success) => {
				
			});
			
			
			// A ClearStage value of 0 means the stage was never cleared, so the 200 coins are paid
			// only on the first clear. The SetInt after this block then marks it as 1.
			ObscuredInt clearstage = ObscuredPrefs.GetInt(ClearStage);
			if(clearstage == 0)
			{
				Sound.Instance.playercoin();
				ObscuredInt coinvalue = ObscuredPrefs.GetInt ("coin");
				
				ObscuredPrefs.SetInt("coin",coinvalue);
				coinvalue += 200;
				ObscuredPrefs.SetInt("coin",coinvalue);




			}
		
			
			// The flag is set after the reward check, so later clears of this stage pay no coins.
			// The finish menu then replaces all play controls.
			ObscuredPrefs.SetInt(ClearStage,1);
			Menu.SetActive (true);
			
			finishUI.SetActive(true);

			SpawnUI.SetActive(false);
			CoinUI.SetActive(false);

			Left_B.SetActive (false);
			Right_B.SetActive (false);
			


			stopbutton.SetActive (false);
			playbutton.SetActive (false);
		
			

		}
		// Each checkpoint overwrites LastRespawn, so the one touched most recently wins.
		if (collision.gameObject.name == "Respawn1")
		{
			ObscuredPrefs.SetInt("LastRespawn", 1);
			Sound.Instance.saverespawn();
		}
		if (collision.gameObject.name == "Respawn2")
		{
			ObscuredPrefs.SetInt("LastRespawn", 2);
			Sound.Instance.saverespawn();
		}
		if (collision.gameObject.name == "Respawn3")
		{
			ObscuredPrefs.SetInt("LastRespawn", 3);
			Sound.Instance.saverespawn();
		}
		if (collision.gameObject.name == "Respawn4")
		{
			ObscuredPrefs.SetInt("LastRespawn", 4);
			Sound.Instance.saverespawn();
		}
		
		// On death the real player is hidden and the fake object shown. The controls are removed,
		// so the player continues from the menu's buttons.
		if (collision.transform.tag == "gameover") {
			Sound.Instance.playerdie();

			real.SetActive(false);

			fake.SetActive(true);

			Menu.SetActive (true);
			CoinUI.SetActive(true);
			
			Left_B.SetActive(false);
			Right_B.SetActive (false);
			stopbutton.SetActive (false);
			playbutton.SetActive (false);
			
			
			
			
			// SpawnUI, which offers the paid respawn, appears only when a checkpoint from 1 to 4
			// has been saved this run. CoinUI is shown in every case.
			ObscuredInt lastrespawn = ObscuredPrefs.GetInt ("LastRespawn");
			if(lastrespawn == 1)
			{
				

				CoinUI.SetActive(true);
				SpawnUI.SetActive(true);




			
			}
			if(lastrespawn == 2)
			{
				
				CoinUI.SetActive(true);
				SpawnUI.SetActive(true);
				

			
			}
			if(lastrespawn == 3)
			{
				
				CoinUI.SetActive(true);
				SpawnUI.SetActive(true);
				

			
			}
			if(lastrespawn == 4)
			{
				
				
				CoinUI.SetActive(true);
				SpawnUI.SetActive(true);
				
			
				

			
			}


		}
		
	
	}

	
}
