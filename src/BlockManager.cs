using UnityEngine;

public class BlockManager : MonoBehaviour {

	// The SAVE block at the far end of the path, and the "Score" pickup on it.
	public GameObject block;
	public GameObject score;
	GameObject pickup;
	Vector3 pickupOffset;
	bool started = false;

	void Start () 
	{
		// A collected pickup is destroyed, so a hidden copy of the first one is kept to lay more.
		pickupOffset = score.transform.position - block.transform.position;
		pickup = GameObject.Instantiate (score) as GameObject;
		pickup.SetActive (false);
	}

	// Sent on every tap; only the first one starts the run.
	void StartGame ()
	{
		started = true;
	}

	// Each move lays one more SAVE block with a pickup, one unit toward -z or -x from the far end.
	public void LeaveLandedBlock ()
	{
		if (started) 
		{
			Vector3 intPos = block.transform.position;
			if (Random.Range (0, 2) == 0) 
			{
				intPos.z -= 1f;
			}
			else
			{
				intPos.x -= 1f;
			}
			block = GameObject.Instantiate (block) as GameObject;
			block.transform.position = intPos;
			GameObject inti = GameObject.Instantiate (pickup) as GameObject;
			inti.name = "Score";
			inti.transform.position = intPos + pickupOffset;
			inti.SetActive (true);
		}
	}
}
