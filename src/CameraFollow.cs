/*
 * Eases this object toward the player at height 0 each frame and sizes the main camera's view for
 * the screen orientation.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	public GameObject Player;
	public GameObject cam;
	Vector3 shouldPos;
	public Camera a;

	void Start()
	{
		cam = GameObject.Find("Main Camera");
		a = cam.GetComponent<Camera>();
		
	
	}
	void Update()
	{
		// A factor of 5 × deltaTime closes about 8% of the gap per frame at 60 fps, so the camera
		// trails the player.
		shouldPos = Vector3.Lerp (gameObject.transform.position, Player.transform.position, Time.deltaTime * 5f);
		gameObject.transform.position = new Vector3(shouldPos.x,0, shouldPos.z);

	
		if(Screen.orientation == ScreenOrientation.Portrait)
		{
			a.orthographicSize = 7f;
		}
		if(Screen.orientation == ScreenOrientation.LandscapeLeft)
		{
			 a.orthographicSize= 4.5f;
		}
		if(Screen.orientation == ScreenOrientation.LandscapeRight)
		{
			 a.orthographicSize= 4.5f;
		}
	}

}
