/*
 * Starts one relative iTween movement of this object on Start, configured entirely from inspector
 * fields.
 */
using UnityEngine;
 
public class iTweenPlay : MonoBehaviour {
 
   public string Ahashtype;
   public string Bhashtype;
   public float Adistance;
   public float Bdistance;
	public float time;
	public float delay;
	public string looptype;
	public iTween.EaseType easeType;
 
   void Start () { 
      // The two hash keys come from Ahashtype and Bhashtype, each paired with its distance, so the
      // inspector picks which properties move. loopType is passed as a string.
      iTween.MoveBy(gameObject, iTween.Hash(Ahashtype, Adistance,Bhashtype,Bdistance, "easeType", easeType, "loopType", looptype, "time", time, "delay", delay));
   }

	public enum EaseType
	{
		easeInQuad,
		easeOutQuad,
		easeInOutQuad,
		easeInCubic,
		easeOutCubic,
		easeInOutCubic,
		easeInQuart,
		easeOutQuart,
		easeInOutQuart,
		easeInQuint,
		easeOutQuint,
		easeInOutQuint,
		easeInSine,
		easeOutSine,
		easeInOutSine,
		easeInExpo,
		easeOutExpo,
		easeInOutExpo,
		easeInCirc,
		easeOutCirc,
		easeInOutCirc,
		linear,
		spring,
		easeInBounce,
		easeOutBounce,
		easeInOutBounce,
		easeInBack,
		easeOutBack,
		easeInOutBack,
		easeInElastic,
		easeOutElastic,
		easeInOutElastic,
		punch
	}
}
