/*
 * Instance hands out one Progress_c: the cached one, else one found in the scene, else one added
 * to a new object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Progress_c : MonoBehaviour {

	public Slider progressbar;

	static Progress_c _instance;
	public static Progress_c Instance{
		get{
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(Progress_c)) as Progress_c;
				if(_instance == null){
					_instance = new GameObject ("Progress_c").AddComponent<Progress_c> ();
				}
			}
			return _instance;
		}
	}
}
