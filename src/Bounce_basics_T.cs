/*
 * Runs a variant of the tap-to-hop player with two checkpoints and no sounds. Besides the Right
 * and left buttons, the input buttons named right, left, up and down aim the next hop along x and
 * z, each accepted only while the piece rests on endPos. Triggers store checkpoints, report
 * seconds and mark ClearStage. Respawn spends 100 coins to return the piece to checkpoint 1 or 2.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Bounce_basics_T : MonoBehaviour
{


	private float lerpTime;
	private float currentLerpTime;

	public int scorevalue;

	/// <summary>
	/// No method in this class changes seconds, so the value reported on clear is whatever the
	/// field holds when the trigger is hit.
	/// </summary>
	public int seconds;
	public int partofSeconds;

	public string boardaddress;
	public string achievement;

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

	public string ClearStage;

	public GameObject real;
	public GameObject fake;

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


	void Awake ()
	{
		endPos = transform.position;
		// Clears any stored checkpoint, so LastRespawn starts empty in each loaded scene.
		ObscuredPrefs.DeleteKey ("LastRespawn");
	}

	void Update ()
	{
		
	


		if (Application.platform == RuntimePlatform.Android) {

			if (Input.GetKey (KeyCode.Escape)) {
				Application.LoadLevel ("C_Select");
			}
		}


		// A hop starts only when the last one is done (perc == 1). firstInput is never cleared, so
		// after the first tap Update eases toward endPos every frame.
		if (Input.GetMouseButtonUp (0) && perc == 1) {
			


			lerpTime = 1;
			currentLerpTime = 0.2f;
			firstInput = true;
		
			justJump = true;
		}

		startPos = gameObject.transform.position;


		// Unity's Vector3 == compares approximately, so a key is accepted only once the piece has
		// settled on its last target; right and left move along x, up and down along z.
		if (Input.GetButtonDown ("right") && gameObject.transform.position == endPos) {
			endPos = new Vector3 (transform.position.x + 1f, transform.position.y, transform.position.z);
			
		}
		if (Input.GetButtonDown ("left") && gameObject.transform.position == endPos) {
			endPos = new Vector3 (transform.position.x - 1f, transform.position.y, transform.position.z);


		}
		if (Input.GetButtonDown ("up") && gameObject.transform.position == endPos) {
			endPos = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 1f);

		}
		if (Input.GetButtonDown ("down") && gameObject.transform.position == endPos) {
			endPos = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 1f);

		}

		// Before the first tap firstInput is false, so a target set by a key waits until a tap
		// starts the easing.
		if (firstInput) {
			currentLerpTime += Time.deltaTime * 8;
			perc = currentLerpTime / lerpTime;

			gameObject.transform.position = Vector3.Lerp (startPos, endPos, perc);

			// Example at 60 fps: perc runs 0.33, 0.47, 0.60, 0.73, 0.87 and then snaps to 1, which
			// readies the next hop.
			if (perc > 0.8) {
				perc = 1;
			}


			if (Mathf.Round (perc) == 1) {

				justJump = false;
			}
		}
	}


	public void Right ()
	{



		gameObject.transform.rotation = Quaternion.Euler (0f, 0f, 0f);
		// Aims one unit toward -z, the same direction as the down key.
		endPos = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 1f);
		Sound.Instance.playmove ();


	}
	public void  left ()
	{

	
		gameObject.transform.rotation = Quaternion.Euler (0f, 90f, 0f);
		endPos = new Vector3 (transform.position.x - 1f, transform.position.y, transform.position.z);
		Sound.Instance.playmove ();


	}


	public void Restart ()
	{ 
		ObscuredPrefs.DeleteKey ("LastRespawn");
		Application.LoadLevel (Application.loadedLevel);

	}


	public void Cselect ()
	{ 
		Application.LoadLevel ("C_Select");
	}

		

	public void  Breaderbord ()
	{	
		
		GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI (boardaddress);


	}


	public void  Achievements ()
	{ 
		

		GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI ();
	}


	public void  AllAchievements ()
	{ 
	
		Social.ShowAchievementsUI ();
	}


	public void  Allboard ()
	{ 

		Social.ShowLeaderboardUI ();
	}


	public void GoMain ()
	{

		Application.LoadLevel ("Main");

	}

	public void  Respawn ()
	{


		ObscuredInt coin = ObscuredPrefs.GetInt ("coin");
		// Deducts 100 coins whenever the balance allows; the position is restored only when
		// LastRespawn is 1 or 2.
		if (coin >= 100) {
			coin = coin - 100;
			ObscuredPrefs.SetInt ("coin", coin);
			ObscuredInt LastRespawn = ObscuredPrefs.GetInt ("LastRespawn");

			Vector3 spawn1 = new Vector3 (PX_spawn1, PY_spawn1, PZ_spawn1);
			Vector3 spawn2 = new Vector3 (PX_spawn2, PY_spawn2, PZ_spawn2);

			// endPos is set along with the position so the next frames do not pull the piece back
			// to its old target.
			if (LastRespawn == 1) {


				real.SetActive (true);
				fake.SetActive (false);
				Menu.SetActive (false);

				Left_B.SetActive (true);
				Right_B.SetActive (true);
		
		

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
		

				gameObject.transform.position = spawn2;
				endPos = spawn2;

				gameObject.transform.rotation = Quaternion.Euler (RX_spawn2, RY_spawn2, RZ_spawn2);
			}



		}
	}



	void OnTriggerEnter (Collider collision)
	{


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
			// Score pickups lower scorevalue; this class does not copy it into Score.score.
			scorevalue -= 1;
			Destroy (collision.gameObject); 
			
	

		}

		if (collision.transform.tag == "closeui") {
			CloseUI.SetActive (false);
		
		}
		if (collision.transform.tag == "openui") {
			CloseUI.SetActive (true);
		
		}


		if (collision.transform.tag == "ReportScore") {



			Social.ReportScore (seconds, boardaddress, (bool success) => {
			});
			Social.ReportProgress (achievement, 100.0, (bool success) => {
			});


			// No coin reward is paid here; only the ClearStage flag is set to 1.
			ObscuredPrefs.SetInt (ClearStage, 1);


			Menu.SetActive (true);
			finishUI.SetActive (true);
	

			SpawnUI.SetActive (false);
			CoinUI.SetActive (false);
			Left_B.SetActive (false);
			Right_B.SetActive (false);

		}


		if (collision.gameObject.name == "Respawn1") {
			// Each checkpoint overwrites LastRespawn, so the one touched last wins.
			ObscuredPrefs.SetInt ("LastRespawn", 1);


		}
		if (collision.gameObject.name == "Respawn2") {
			ObscuredPrefs.SetInt ("LastRespawn", 2);

		}



		if (collision.transform.tag == "gameover") {

			real.SetActive (false);
			fake.SetActive (true);
			Menu.SetActive (true);
			CoinUI.SetActive (true);
			Left_B.SetActive (false);
			Right_B.SetActive (false);


			ObscuredInt LastRespawn = ObscuredPrefs.GetInt ("LastRespawn");


			// SpawnUI appears only after a checkpoint has been stored; Awake and Restart clear
			// that checkpoint.
			if (LastRespawn == 1) {
				CoinUI.SetActive (true);
				SpawnUI.SetActive (true);

			}

			if (LastRespawn == 2) {
				CoinUI.SetActive (true);
				SpawnUI.SetActive (true);
			}
		}


			

	}
}
