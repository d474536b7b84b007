/*
 * Moves the player one grid step at a time with an eased glide and keeps the shared Score.score
 * equal to its own pickup count. Arrow buttons or the Right and left methods set a target endPos
 * one unit away. A mouse release starts a glide, and Update then lerps toward that target each
 * frame.
 */
using UnityEngine;

public class Bounce3 : MonoBehaviour {

	float lerpTime;
	float currentLerpTime;
	public int scorevalue;
	Vector3 startPos;
	Vector3 endPos;
	float perc = 1f;
	bool firstInput = false;
public	bool justJump = false;


	void Awake()
	{
		endPos = transform.position;
	}

	void Update()
	{
		Score.score = scorevalue;
		// A new glide starts only once the last one has settled, with perc snapped back to 1. It
		// restarts the timer at 0.2, so the first frame already covers part of the way.
		if (Input.GetMouseButtonUp (0) && perc == 1f)
		{
			lerpTime = 1f;
			currentLerpTime = 0.2f;
			firstInput = true;
			justJump = true;
			
		}

		startPos = gameObject.transform.position;
	
			// A new target is accepted only after the player has reached the current one, so a
			// step cannot be redirected midway.
			if (Input.GetButtonDown ("right") && gameObject.transform.position == endPos) {
				endPos = new Vector3 (transform.position.x + 1f, transform.position.y, transform.position.z);
			}	
			if (Input.GetButtonDown ("left") && gameObject.transform.position == endPos) {
				endPos = new Vector3 (transform.position.x - 1f, transform.position.y, transform.position.z);
			}	
			if (Input.GetButtonDown ("up") && gameObject.transform.position == endPos) {
				endPos = new Vector3 (transform.position.x , transform.position.y, transform.position.z + 1f);
			}	
			if (Input.GetButtonDown ("down") && gameObject.transform.position == endPos) {
				endPos = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 1f);
			}
	
		
		
		if (firstInput == true)
		{
			// At 60 fps perc runs 0.33, 0.47, 0.60, 0.73 and 0.87 over five frames, and the fifth
			// value is snapped to 1. Because Lerp clamps t at 1, a later endPos is reached in one
			// frame until the next release.
			currentLerpTime += Time.deltaTime  *8f;
			perc = currentLerpTime / lerpTime;
			gameObject.transform.position = Vector3.Lerp (startPos, endPos, perc);
			if(perc > 0.8)
			{
				perc = 1f;
			}
			// Mathf.Round gives 1 from a perc of about 0.5 upward, so justJump clears partway
			// through the glide, on the third frame in the example above.
			if(Mathf.Round(perc) == 1f)
			{
				justJump = false;
			}
			
			
		}
	
	}
	public void Right()
	{
		gameObject.transform.rotation = Quaternion.Euler (0f, 0f, 0f);
		endPos = new Vector3 (transform.position.x , transform.position.y, transform.position.z - 1f);
	}
	public void left()
	{
		gameObject.transform.rotation = Quaternion.Euler (0f,90f , 0f);
		endPos = new Vector3 (transform.position.x - 1f , transform.position.y, transform.position.z );
	}

				
	
	void OnTriggerEnter (Collider collision)
	{
		if (collision.transform.tag == "gameover") {
			Application.LoadLevel ("Stage2");	
		}
		if (collision.gameObject.name == "Score") {
			scorevalue++;
			Destroy (collision.gameObject);
		}
	}

	
}
