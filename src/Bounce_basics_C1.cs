/*
 * Runs a scoring variant of the tap-to-hop player. Right and left aim the hop, count the move in
 * save and tell the BlockManager that the piece left its block. Score pickups raise scorevalue and
 * fill the progress bar. When the piece leaves a SAVE-tagged collider while save differs from
 * scorevalue, gameovers ends the run. gameovers opens the menu, reports scorevalue and stores
 * stopview, which Restart deletes.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Bounce_basics_C1 : MonoBehaviour
{


	private float lerpTime;
	private float currentLerpTime;

	public int scorevalue;

	public string boardaddress;
	public string achievement;

	Vector3 startPos;
	Vector3 endPos;
	float perc = 1;
	bool firstInput = false;


	public bool justJump = false;
	public GameObject Menu;
	public GameObject Left_B;
	public GameObject Right_B;

	public GameObject CoinUI;
	public GameObject real;
	public GameObject fake;

	public GameObject stopbutton;
	public GameObject playbutton;

	static Bounce_basics_C1 _instance;


	/// <summary>
	/// Looks up the scene's instance on first use; if there is none, it creates a new GameObject
	/// carrying this component.
	/// </summary>
	public static  Bounce_basics_C1 Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(Bounce_basics_C1)) as Bounce_basics_C1;

				
				   if (_instance == null) {
				    _instance = new GameObject ("Bounce_basics_C1").AddComponent<Bounce_basics_C1> ();
				   }
	
			}

			return _instance;
		}
	}



	public BlockManager Manager;
	/// <summary>
	/// save counts moves; the run survives leaving a SAVE block only while save equals scorevalue.
	/// </summary>
	public int save;

	void Awake ()
	{
		endPos = transform.position;
	}

	void Update ()
	{

	
		Score_C.score = scorevalue;


		if(Input.GetMouseButtonUp(0)) {

			// Sent on every released tap, not only the first, so the manager's StartGame receives
			// repeated calls.
			Manager.SendMessage("StartGame");

		}

		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKey (KeyCode.Escape)) {
				Application.LoadLevel ("Main");
				Time.timeScale = 1;
			}
		}

		if (Input.GetMouseButtonUp (0) && perc == 1) {
			lerpTime = 1;
			currentLerpTime = 0.2f;
			firstInput = true;
			justJump = true;
		}

		startPos = gameObject.transform.position;


	
		if (firstInput) {
			currentLerpTime += Time.deltaTime * 8;
			perc = currentLerpTime / lerpTime;

			gameObject.transform.position = Vector3.Lerp (startPos, endPos, perc);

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
		save += 1;
		gameObject.transform.rotation = Quaternion.Euler (0f, 0f, 0f);
		endPos = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 1f);
		Manager.LeaveLandedBlock();
		Sound.Instance.playmove ();



	}
	public void  left ()
	{
		save += 1;
		gameObject.transform.rotation = Quaternion.Euler (0f, 90f, 0f);
		endPos = new Vector3 (transform.position.x - 1f, transform.position.y, transform.position.z);
		Manager.LeaveLandedBlock();
		Sound.Instance.playmove ();


	}


	public void Restart ()
	{ 
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale = 1;
		PlayerPrefs.DeleteKey ("stopview");
		Sound.Instance.playerclcik ();
	}

	public void gamestop () {
		// Copying scorevalue into save makes the OnCollisionExit check pass until the next move
		// changes save.
		save = scorevalue;
		stopbutton.SetActive(false);
		playbutton.SetActive(true);
		Left_B.SetActive(false);
		Right_B.SetActive(false);		
		Time.timeScale = 0;
		Sound.Instance.playerclcik();

	}


	public void gameplay () {
		stopbutton.SetActive(true);
		playbutton.SetActive(false);
		Left_B.SetActive(true);
		Right_B.SetActive(true);
		Time.timeScale = 1;
		Sound.Instance.playerclcik();
	}

	public void GoMain ()
	{
		
		Application.LoadLevel ("Main");
		Sound.Instance.playerclcik ();

	}





	public void  gameovers ()
	{

	
		real.SetActive (false);
		fake.SetActive (true);
		Menu.SetActive (true);
		CoinUI.SetActive (true);
		Left_B.SetActive (false);
		Right_B.SetActive (false);
		stopbutton.SetActive(false);
		playbutton.SetActive(false);
		// The game-over path also calls relive on ADMob.Instance.
		ADMob.Instance.relive ();

		Social.ReportScore (scorevalue, boardaddress, (bool success) => {
		});



		// stopview is set to 2 here and deleted by Restart.
		PlayerPrefs.SetInt ("stopview", 2);
	}

	void OnCollisionExit(Collision collision)
	{
		// Example: three moves (save 3) with three Score pickups (scorevalue 3) pass; a fourth
		// move without a pickup makes save 4 and ends the run.
		if (collision.transform.tag == "SAVE" && save != scorevalue) {
			gameovers ();
			Sound.Instance.playerdie();
		}
	}

	void OnTriggerEnter (Collider collision)
	{




		if (collision.gameObject.name == "Score") {
			scorevalue += 1;
			Destroy (collision.gameObject); 
			// Each pickup adds 0.02 to the progress bar, so 50 pickups add 1.0.
			Progress_c.Instance.progressbar.value += 0.02f;

		}
		if (collision.transform.tag == "money") {
			Sound.Instance.playercoin ();
			ObscuredInt coin = ObscuredPrefs.GetInt ("coin");
			ObscuredPrefs.SetInt ("coin",coin);
			// A money pickup adds 5 coins to the stored balance.
			coin = coin + 5;
			ObscuredPrefs.SetInt ("coin", coin);
			Destroy (collision.gameObject); 
		}
			

		if (collision.transform.tag == "gameover") {

			Sound.Instance.playerdie ();
			gameovers ();
		}

		if (collision.transform.tag == "ReportScore") {
			Sound.Instance.playerclear ();
		}
	}
}
