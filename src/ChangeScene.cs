/*
 * Loads the named scene and plays a click; null or empty names do nothing.
 */
using UnityEngine;

public class ChangeScene : MonoBehaviour {

	public string levelName;

	public void ChangeToScee(){
		if (!string.IsNullOrEmpty (levelName)) {
			Application.LoadLevel(levelName);
			Sound.Instance.playerclcik();
		}
	}
}
