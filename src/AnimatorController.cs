using UnityEngine;

public class AnimatorController : MonoBehaviour {

	Animator anim;
	public GameObject thePlayr;
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
	
		// Looked up every frame. The "die" parameter mirrors justJump for the length of each hop.
		Bounce_basics move = thePlayr.GetComponent<Bounce_basics> ();
		if (move.justJump) {
			anim.SetBool("die",true);
		}
		else
		{
			anim.SetBool ("die",false);
		}
	}
}
