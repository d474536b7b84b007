/*
 * Runs a character-select scene. Start restores a tracked object's position from ObscuredPrefs and
 * turns on the stage markers whose completion flags are set. Update publishes the current
 * selection to Character_Name.Name each frame and saves the tracked position. OnTriggerEnter2D
 * resolves a touched object named "1" to "27" into a display name and one visible button or play
 * object. The "LastP" key links the two ends: Update writes it every frame and the next Start
 * reads it back, so the position survives leaving and reloading the scene.
 */
using UnityEngine.UI;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Holds four parallel sets of scene objects. The number in each name is a character or stage slot,
/// and slots are matched by that number, not by any list or array.
/// </summary>
public class Character_Select : MonoBehaviour {

	/// <summary>
	/// Button_1 to Button_27 are shown when a slot's ownership pref reads 0. Button_1 is shown
	/// every time slot 1 is touched, with no pref check.
	/// </summary>
	public GameObject Button_1;
	public GameObject Button_2;
	public GameObject Button_3;
	public GameObject Button_4;
	public GameObject Button_5;
	public GameObject Button_6;
	public GameObject Button_7;
	public GameObject Button_8;
	public GameObject Button_9;
	public GameObject Button_10;
	public GameObject Button_11;
	public GameObject Button_12;
	public GameObject Button_13;
	public GameObject Button_14;
	public GameObject Button_15;
	public GameObject Button_16;
	public GameObject Button_17;
	public GameObject Button_18;
	public GameObject Button_19;
	public GameObject Button_20;
	public GameObject Button_21;
	public GameObject Button_22;
	public GameObject Button_23;
	public GameObject Button_24;
	public GameObject Button_25;
	public GameObject Button_26;
	public GameObject Button_27;
	/// <summary>
	/// There is no Play1: slot 1 never reaches the branch that shows a play object. Play2 to Play27
	/// are shown when the slot's pref reads 1.
	/// </summary>
	public GameObject Play2;
	public GameObject Play3;
	public GameObject Play4;
	public GameObject Play5;
	public GameObject Play6;
	public GameObject Play7;
	public GameObject Play8;
	public GameObject Play9;
	public GameObject Play10;
	public GameObject Play11;
	public GameObject Play12;
	public GameObject Play13;
	public GameObject Play14;
	public GameObject Play15;
	public GameObject Play16;
	public GameObject Play17;
	public GameObject Play18;
	public GameObject Play19;
	public GameObject Play20;
	public GameObject Play21;
	public GameObject Play22;
	public GameObject Play23;
	public GameObject Play24;
	public GameObject Play25;
	public GameObject Play26;
	public GameObject Play27;


	/// <summary>
	/// Clear markers are offset by two from their pref keys: ClearN is turned on by "Stage(N+2)",
	/// so Clear1 reads "Stage3" and Clear27 reads "Stage29".
	/// </summary>
	public GameObject Clear1;
	public GameObject Clear2;
	public GameObject Clear3;
	public GameObject Clear4;
	public GameObject Clear5;
	public GameObject Clear6;
	public GameObject Clear7;
	public GameObject Clear8;
	public GameObject Clear9;
	public GameObject Clear10;
	public GameObject Clear11;
	public GameObject Clear12;
	public GameObject Clear13;
	public GameObject Clear14;
	public GameObject Clear15;
	public GameObject Clear16;
	public GameObject Clear17;
	public GameObject Clear18;
	public GameObject Clear19;
	public GameObject Clear20;
	public GameObject Clear21;
	public GameObject Clear22;
	public GameObject Clear23;
	public GameObject Clear24;
	public GameObject Clear25;
	public GameObject Clear26;
	public GameObject Clear27;

	/// <summary>
	/// Hard markers use the same offset with an "_H" suffix, so HardN reads "Stage(N+2)_H". For
	/// example, Hard10 reads "Stage12_H".
	/// </summary>
	public GameObject Hard1;
	public GameObject Hard2;
	public GameObject Hard3;
	public GameObject Hard4;
	public GameObject Hard5;
	public GameObject Hard6;
	public GameObject Hard7;
	public GameObject Hard8;
	public GameObject Hard9;
	public GameObject Hard10;
	public GameObject Hard11;
	public GameObject Hard12;
	public GameObject Hard13;
	public GameObject Hard14;
	public GameObject Hard15;
	public GameObject Hard16;
	public GameObject Hard17;
	public GameObject Hard18;
	public GameObject Hard19;
	public GameObject Hard20;
	public GameObject Hard21;
	public GameObject Hard22;
	public GameObject Hard23;
	public GameObject Hard24;
	public GameObject Hard25;
	public GameObject Hard26;
	public GameObject Hard27;

	/// <summary>
	/// The name of the most recently touched slot. It starts empty, so Update publishes an empty
	/// name until the first matching trigger.
	/// </summary>
	public string CName = string.Empty;

	/// <summary>
	/// Backing field for Instance. It stays null until that getter is first read.
	/// </summary>
	private static  Character_Select _instance;
	/// <summary>
	/// The object whose world position is saved to "LastP" in Update and restored from it in Start.
	/// </summary>
	public GameObject SCStop;
	/// <summary>
	/// Turned on only through the random branch in Start.
	/// </summary>
	public GameObject Review;
	/// <summary>
	/// Holds the restored position only for the copy into SCStop. Nothing else in this class reads
	/// it afterwards.
	/// </summary>
	public ObscuredVector3 OldPosition;

	/// <summary>
	/// Only turns objects on and never turns any off, so markers that are not set keep whatever
	/// active state the scene gave them.
	/// </summary>
	public void Start () 
	{


		// Removes any stored "LastRespawn" entry each time this component starts.
		ObscuredPrefs.DeleteKey ("LastRespawn");

		// Reads the value that Update wrote on the last frame before the scene was left.
		OldPosition = ObscuredPrefs.GetVector3 ("LastP");
		SCStop.transform.position = OldPosition;

		// Only an exact 1 counts as cleared. Both 0 and any other number leave the marker as it
		// is.
		ObscuredInt s3 = ObscuredPrefs.GetInt ("Stage3");
		if(s3==1)
		{
			Clear1.SetActive(true);
			// The review object is a candidate only when stage 3 is flagged and "Reviews" reads 0.
			ObscuredInt rev = ObscuredPrefs.GetInt("Reviews");
			if(rev==0)
			{
				// The integer overload of Random.Range excludes the upper bound, so rand is 0 to
				// 99. The test rand<70 passes for 70 of those 100 values, which is a 70% chance on
				// each start that meets the conditions above.
				int rand = UnityEngine.Random.Range(0,100);
				if(rand<70)
				{
					Review.SetActive(true);
				}
			}
	    }
			
		// From here to the Hard block, each block repeats the offset mapping. For example,
		// "Stage4" drives Clear2 and "Stage29" drives Clear27.
		ObscuredInt s4 = ObscuredPrefs.GetInt ("Stage4");
		if(s4==1)
		{
		Clear2.SetActive(true);
		}

		ObscuredInt s5 = ObscuredPrefs.GetInt ("Stage5");
		if(s5==1)
		{
			Clear3.SetActive(true);
		}

		ObscuredInt s6 = ObscuredPrefs.GetInt ("Stage6");
		if(s6==1)
		{
			Clear4.SetActive(true);
		}

		ObscuredInt s7 = ObscuredPrefs.GetInt ("Stage7");
		if(s7==1)
		{
			Clear5.SetActive(true);
		}
		ObscuredInt s8 = ObscuredPrefs.GetInt ("Stage8");
		if(s8==1)
		{
			Clear6.SetActive(true);
		}
		ObscuredInt s9 = ObscuredPrefs.GetInt ("Stage9");
		if(s9==1)
		{
			Clear7.SetActive(true);
		}
		ObscuredInt s10 = ObscuredPrefs.GetInt ("Stage10");
		if(s10==1)
		{
			Clear8.SetActive(true);
		}
		ObscuredInt s11 = ObscuredPrefs.GetInt ("Stage11");
		if(s11==1)
		{
			Clear9.SetActive(true);
		}
		ObscuredInt s12 = ObscuredPrefs.GetInt ("Stage12");
		if(s12==1)
		{
			Clear10.SetActive(true);
		}
		ObscuredInt s13 = ObscuredPrefs.GetInt ("Stage13");
		if(s13==1)
		{
			Clear11.SetActive(true);
		}
		ObscuredInt s14 = ObscuredPrefs.GetInt ("Stage14");
		if(s14==1)
		{
			Clear12.SetActive(true);
		}
		ObscuredInt s15 = ObscuredPrefs.GetInt ("Stage15");
		if(s15==1)
		{
			Clear13.SetActive(true);
		}
		ObscuredInt s16 = ObscuredPrefs.GetInt ("Stage16");
		if(s16==1)
		{
			Clear14.SetActive(true);
		}
		ObscuredInt s17 = ObscuredPrefs.GetInt ("Stage17");
		if(s17==1)
		{
			Clear15.SetActive(true);
		}
		ObscuredInt s18 = ObscuredPrefs.GetInt ("Stage18");
		if(s18==1)
		{
			Clear16.SetActive(true);
		}
		ObscuredInt s19 = ObscuredPrefs.GetInt ("Stage19");
		if(s19==1)
		{
			Clear17.SetActive(true);
		}
		ObscuredInt s20 = ObscuredPrefs.GetInt ("Stage20");
		if(s20==1)
		{
			Clear18.SetActive(true);
		}
		ObscuredInt s21 = ObscuredPrefs.GetInt ("Stage21");
		if(s21==1)
		{
			Clear19.SetActive(true);
		}
		ObscuredInt s22 = ObscuredPrefs.GetInt ("Stage22");
		if(s22==1)
		{
			Clear20.SetActive(true);
		}
		ObscuredInt s23 = ObscuredPrefs.GetInt ("Stage23");
		if(s23==1)
		{
			Clear21.SetActive(true);
		}
		ObscuredInt s24 = ObscuredPrefs.GetInt ("Stage24");
		if(s24==1)
		{
		Clear22.SetActive(true);
		}
		ObscuredInt s25 = ObscuredPrefs.GetInt ("Stage25");
		if(s25==1)
		{
		Clear23.SetActive(true);
		}
		ObscuredInt s26 = ObscuredPrefs.GetInt ("Stage26");
		if(s26==1)
		{
		Clear24.SetActive(true);
		}
		ObscuredInt s27 = ObscuredPrefs.GetInt ("Stage27");
		if(s27==1)
		{
		Clear25.SetActive(true);
		}
		ObscuredInt s28 = ObscuredPrefs.GetInt ("Stage28");
		if(s28==1)
		{
		Clear26.SetActive(true);
		}
		ObscuredInt s29 = ObscuredPrefs.GetInt ("Stage29");
		if(s29==1)
		{
		Clear27.SetActive(true);
		}
		// The hard blocks mirror the clear blocks with "_H" keys. For example, "Stage3_H" drives
		// Hard1 and "Stage29_H" drives Hard27.
		ObscuredInt Hard_3 = ObscuredPrefs.GetInt ("Stage3_H");
		if(Hard_3==1)
		{
		Hard1.SetActive(true);
		}
		ObscuredInt Hard_4 = ObscuredPrefs.GetInt ("Stage4_H");
		if(Hard_4==1)
		{
		Hard2.SetActive(true);
		}
		ObscuredInt Hard_5 = ObscuredPrefs.GetInt ("Stage5_H");
		if(Hard_5==1)
		{
		Hard3.SetActive(true);
		}
		ObscuredInt Hard_6 = ObscuredPrefs.GetInt ("Stage6_H");
		if(Hard_6==1)
		{
		Hard4.SetActive(true);
		}
		ObscuredInt Hard_7 = ObscuredPrefs.GetInt ("Stage7_H");
		if(Hard_7==1)
		{
		Hard5.SetActive(true);
		}
		ObscuredInt Hard_8 = ObscuredPrefs.GetInt ("Stage8_H");
		if(Hard_8==1)
		{
		Hard6.SetActive(true);
		}
		ObscuredInt Hard_9 = ObscuredPrefs.GetInt ("Stage9_H");
		if(Hard_9==1)
		{
		Hard7.SetActive(true);
		}
		ObscuredInt Hard_10 = ObscuredPrefs.GetInt ("Stage10_H");
		if(Hard_10==1)
		{
		Hard8.SetActive(true);
		}
		ObscuredInt Hard_11 = ObscuredPrefs.GetInt ("Stage11_H");
		if(Hard_11==1)
		{
		Hard9.SetActive(true);
		}
		ObscuredInt Hard_12 = ObscuredPrefs.GetInt ("Stage12_H");
		if(Hard_12==1)
		{
		Hard10.SetActive(true);
		}
		ObscuredInt Hard_13 = ObscuredPrefs.GetInt ("Stage13_H");
		if(Hard_13==1)
		{
		Hard11.SetActive(true);
		}
		ObscuredInt Hard_14 = ObscuredPrefs.GetInt ("Stage14_H");
		if(Hard_14==1)
		{
		Hard12.SetActive(true);
		}
		ObscuredInt Hard_15 = ObscuredPrefs.GetInt ("Stage15_H");
		if(Hard_15==1)
		{
		Hard13.SetActive(true);
		}
		ObscuredInt Hard_16 = ObscuredPrefs.GetInt ("Stage16_H");
		if(Hard_16==1)
		{
		Hard14.SetActive(true);
		}
		ObscuredInt Hard_17 = ObscuredPrefs.GetInt ("Stage17_H");
		if(Hard_17==1)
		{
		Hard15.SetActive(true);
		}
		ObscuredInt Hard_18 = ObscuredPrefs.GetInt ("Stage18_H");
		if(Hard_18==1)
		{
		Hard16.SetActive(true);
		}
		ObscuredInt Hard_19 = ObscuredPrefs.GetInt ("Stage19_H");
		if(Hard_19==1)
		{
		Hard17.SetActive(true);
		}
		ObscuredInt Hard_20 = ObscuredPrefs.GetInt ("Stage20_H");
		if(Hard_20==1)
		{
		Hard18.SetActive(true);
		}
		ObscuredInt Hard_21 = ObscuredPrefs.GetInt ("Stage21_H");
		if(Hard_21==1)
		{
		Hard19.SetActive(true);
		}
		ObscuredInt Hard_22 = ObscuredPrefs.GetInt ("Stage22_H");
		if(Hard_22==1)
		{
		Hard20.SetActive(true);
		}
		ObscuredInt Hard_23 = ObscuredPrefs.GetInt ("Stage23_H");
		if(Hard_23==1)
		{
		Hard21.SetActive(true);
		}
		ObscuredInt Hard_24 = ObscuredPrefs.GetInt ("Stage24_H");
		if(Hard_24==1)
		{
		Hard22.SetActive(true);
		}
		ObscuredInt Hard_25 = ObscuredPrefs.GetInt ("Stage25_H");
		if(Hard_25==1)
		{
		Hard23.SetActive(true);
		}
		ObscuredInt Hard_26 = ObscuredPrefs.GetInt ("Stage26_H");
		if(Hard_26==1)
		{
		Hard24.SetActive(true);
		}
		ObscuredInt Hard_27 = ObscuredPrefs.GetInt ("Stage27_H");
		if(Hard_27==1)
		{
		Hard25.SetActive(true);
		}
		ObscuredInt Hard_28 = ObscuredPrefs.GetInt ("Stage28_H");
		if(Hard_28==1)
		{
		Hard26.SetActive(true);
		}
		ObscuredInt Hard_29 = ObscuredPrefs.GetInt ("Stage29_H");
		if(Hard_29==1)
		{
		Hard27.SetActive(true);
		}
	}

	/// <summary>
	/// Runs once per frame, so both the published name and the saved position lag actual changes by
	/// at most one frame.
	/// </summary>
	void Update()
	{
		// Written every frame, so another scene reading Character_Name.Name after a load sees the
		// last CName set here.
		Character_Name.Name = CName;

		if (Application.platform == RuntimePlatform.Android)  //Andorid 뒤로가기
		{
			if (Input.GetKey(KeyCode.Escape))
			{
				// Uses the same scene switch as mainback, but reached through the back key and
				// only on Android.
				Application.LoadLevel("Main");
			}
		}

		// Saving every frame is what lets Start restore the exact position after any exit path,
		// including the two scene loads in this class.
		ObscuredVector3 pos = SCStop.transform.position;
		ObscuredPrefs.SetVector3 ("LastP", pos);


	}

	/// <summary>
	/// Loads the "Main" scene with no other state change. The position and name have already been
	/// saved by the preceding Update calls.
	/// </summary>
	public void mainback()
	{
		Application.LoadLevel("Main");
	}
	/// <summary>
	/// Runs for any 2D trigger contact, not only numbered objects. Everything is hidden first, so
	/// at most one slot's object is visible at the end. A collider whose name is not "1" to "27"
	/// leaves all of them hidden and CName unchanged.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collision)
	{

		// These must run before the name checks below. If they did not, the button or play object
		// from the previously touched slot would stay visible next to the new one.
		Button_1.SetActive (false);
		Button_2.SetActive (false);
		Button_3.SetActive (false);
		Button_4.SetActive (false);
		Button_5.SetActive (false);
		Button_6.SetActive (false);
		Button_7.SetActive (false);
		Button_8.SetActive (false);
		Button_9.SetActive (false);
		Button_10.SetActive (false);
		Button_11.SetActive (false);
		Button_12.SetActive (false);
		Button_13.SetActive (false);
		Button_14.SetActive (false);
		Button_15.SetActive (false);
		Button_16.SetActive (false);
		Button_17.SetActive (false);
		Button_18.SetActive (false);
		Button_19.SetActive (false);
		Button_20.SetActive (false);
		Button_21.SetActive (false);
		Button_22.SetActive (false);
		Button_23.SetActive (false);
		Button_24.SetActive (false);
		Button_25.SetActive (false);
		Button_26.SetActive (false);
		Button_27.SetActive (false);

		Play2.SetActive (false);
		Play3.SetActive (false);
		Play4.SetActive (false);
		Play5.SetActive (false);
		Play6.SetActive (false);
		Play7.SetActive (false);
		Play8.SetActive (false);
		Play9.SetActive (false);
		Play10.SetActive (false);
		Play11.SetActive (false);
		Play12.SetActive (false);
		Play13.SetActive (false);
		Play14.SetActive (false);
		Play15.SetActive (false);
		Play16.SetActive (false);
		Play17.SetActive (false);
		Play18.SetActive (false);
		Play19.SetActive (false);
		Play20.SetActive (false);
		Play21.SetActive (false);
		Play22.SetActive (false);
		Play23.SetActive (false);
		Play24.SetActive (false);
		Play25.SetActive (false);
		Play26.SetActive (false);
		Play27.SetActive (false);

		// These six keys are set to 0 on every trigger entry, whichever object was touched and
		// even when its name matches no slot.
		ObscuredPrefs.SetInt ("R_specialpolice",0);
		ObscuredPrefs.SetInt ("R_roadworker",0);
		ObscuredPrefs.SetInt ("R_sheriff",0);
		ObscuredPrefs.SetInt ("R_streetman",0);
		ObscuredPrefs.SetInt ("R_trucker",0);
		ObscuredPrefs.SetInt ("R_waitress",0);

		// Slot 1 has no pref lookup, so its button is shown every time it is touched.
		if(collision.gameObject.name =="1")
		{
			CName = "Business Man";
			Button_1.SetActive (true);
		

		}
		// Shows the pattern used by slots 2 to 27. A pref of 1 shows PlayN, and a pref of 0 shows
		// Button_N. Any other value shows neither, because both were hidden above. For example,
		// touching "2" with "Police" at 1 sets CName to "Police" and turns on only Play2.
		if(collision.gameObject.name =="2")
		{
			CName = "Police";
			ObscuredInt a1 = ObscuredPrefs.GetInt("Police");

			if(a1==1)
			{
			Play2.SetActive(true);
			// Redundant after the reset above, but harmless. It keeps the button off even if the
			// reset block is moved.
			Button_2.SetActive(false);
			}
			if(a1==0)
			{
			Button_2.SetActive(true);
			}

		}
		if(collision.gameObject.name =="3")
		{
			CName = "Doctor";

			ObscuredInt a2 = ObscuredPrefs.GetInt("Doctor");

			if(a2==1)
			{
			Play3.SetActive(true);
			Button_3.SetActive(false);
			}
			if(a2==0)
			{
			Button_3.SetActive(true);
			}
		}
		if(collision.gameObject.name =="4")
		{
			CName = "HouseWife";

			ObscuredInt a3 = ObscuredPrefs.GetInt("HouseWife");

			if(a3==1)
			{
			Play4.SetActive(true);
			Button_4.SetActive(false);
			}
			if(a3==0)
			{
			Button_4.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="5")
		{
			CName = "Robber";
			ObscuredInt a4 = ObscuredPrefs.GetInt("Robber");

			if(a4==1)
			{
			Play5.SetActive(true);
			Button_5.SetActive(false);
			}
			if(a4==0)
			{
			Button_5.SetActive(true);
	        }
				
		}
		if(collision.gameObject.name =="6")
		{
			CName = "Hobo";
			ObscuredInt a5 = ObscuredPrefs.GetInt("Hobo");

			if(a5==1)
			{
			Play6.SetActive(true);
			Button_6.SetActive(false);
			}
			if(a5==0)
			{
			Button_6.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="7")
		{
			// The pref key is not the display string. "BeachBabe" is read, while "Beach Babe" is
			// published. Later slots follow the same rule: keys drop the spaces that CName keeps.
			CName = "Beach Babe";

			ObscuredInt a6 = ObscuredPrefs.GetInt("BeachBabe");

			if(a6==1)
			{
			Play7.SetActive(true);
			Button_7.SetActive(false);
			}
			if(a6==0)
			{
			Button_7.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="8")
		{
			CName = "Fire Fighter";

			ObscuredInt a7 = ObscuredPrefs.GetInt("FireFighter");

			if(a7==1)
			{
			Play8.SetActive(true);
			Button_8.SetActive(false);
			}
			if(a7==0)
			{
			Button_8.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="9")
		{
			CName = "Gentleman";

			ObscuredInt a8 = ObscuredPrefs.GetInt("Gentleman");

			if(a8==1)
			{
			Play9.SetActive(true);
			Button_9.SetActive(false);
			}
			if(a8==0)
			{
			Button_9.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="10")
		{
			CName = "Doll Baby";

			ObscuredInt a9 = ObscuredPrefs.GetInt("DollBaby");

			if(a9==1)
			{
			Play10.SetActive(true);
			Button_10.SetActive(false);
			}
			if(a9==0)
			{
			Button_10.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="11")
		{
			CName = "Punk";

			ObscuredInt a10 = ObscuredPrefs.GetInt("Punk");

			if(a10==1)
			{
			Play11.SetActive(true);
			Button_11.SetActive(false);
			}
			if(a10==0)
			{
			Button_11.SetActive(true);
			}
				
		}
		// Slots 12 to 17 read keys like "SpecialPolice". These are separate entries from the
		// lower-case "R_" keys zeroed above.
		if(collision.gameObject.name =="12")
		{
			CName = "Special Police";

			ObscuredInt a11 = ObscuredPrefs.GetInt("SpecialPolice");

			if(a11==1)
			{
			Play12.SetActive(true);
			Button_12.SetActive(false);
			}
			if(a11==0)
			{
			Button_12.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="13")
		{
			CName = "Road Worker";

			ObscuredInt a12 = ObscuredPrefs.GetInt("RoadWorker");

			if(a12==1)
			{
			Play13.SetActive(true);
			Button_13.SetActive(false);
			}
			if(a12==0)
			{
			Button_13.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="14")
		{
			CName = "Sheriff";

			ObscuredInt a13 = ObscuredPrefs.GetInt("Sheriff");

			if(a13==1)
			{
			Play14.SetActive(true);
			Button_14.SetActive(false);
			}
			if(a13==0)
			{
			Button_14.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="15")
		{
			CName = "Street Man";

			ObscuredInt a14 = ObscuredPrefs.GetInt("StreetMan");

			if(a14==1)
			{
			Play15.SetActive(true);
			Button_15.SetActive(false);
			}
			if(a14==0)
			{
			Button_15.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="16")
		{
			CName = "Trucker";

			ObscuredInt a15 = ObscuredPrefs.GetInt("Trucker");

			if(a15==1)
			{
			Play16.SetActive(true);
			Button_16.SetActive(false);
			}
			if(a15==0)
			{
			Button_16.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="17")
		{
			CName = "Waitress";

			ObscuredInt a16 = ObscuredPrefs.GetInt("Waitress");

			if(a16==1)
			{
			Play17.SetActive(true);
			Button_17.SetActive(false);
			}
			if(a16==0)
			{
			Button_17.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="18")
		{
			CName = "Nerd";

			ObscuredInt a17 = ObscuredPrefs.GetInt("Nerd");

			if(a17==1)
			{
			Play18.SetActive(true);
			Button_18.SetActive(false);
			}
			if(a17==0)
			{
			Button_18.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="19")
		{
			CName = "ShopKeeper";

			ObscuredInt a18 = ObscuredPrefs.GetInt("ShopKeeper");

			if(a18==1)
			{
			Play19.SetActive(true);
			Button_19.SetActive(false);
			}
			if(a18==0)
			{
			Button_19.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="20")
		{
			CName = "Tourist";

			ObscuredInt a19 = ObscuredPrefs.GetInt("Tourist");

			if(a19==1)
			{
			Play20.SetActive(true);
			Button_20.SetActive(false);
			}
			if(a19==0)
			{
			Button_20.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="21")
		{
			CName = "Grandpa";

			ObscuredInt a20 = ObscuredPrefs.GetInt("Grandpa");

			if(a20==1)
			{
			Play21.SetActive(true);
			Button_21.SetActive(false);
			}
			if(a20==0)
			{
			Button_21.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="22")
		{
			CName = "Runner";

			ObscuredInt a21 = ObscuredPrefs.GetInt("Runner");

			if(a21==1)
			{
			Play22.SetActive(true);
			Button_22.SetActive(false);
			}
			if(a21==0)
			{
			Button_22.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="23")
		{
			CName = "Racer";

			ObscuredInt a22 = ObscuredPrefs.GetInt("Racer");

			if(a22==1)
			{
			Play23.SetActive(true);
			Button_23.SetActive(false);
			}
			if(a22==0)
			{
			Button_23.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="24")
		{
			CName = "Cheerleader";

			ObscuredInt a23 = ObscuredPrefs.GetInt("Cheerleader");

			if(a23==1)
			{
			Play24.SetActive(true);
			Button_24.SetActive(false);
			}
			if(a23==0)
			{
			Button_24.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="25")
		{
			CName = "Prisoner";

			ObscuredInt a24 = ObscuredPrefs.GetInt("Prisoner");

			if(a24==1)
			{
			Play25.SetActive(true);
			Button_25.SetActive(false);
			}
			if(a24==0)
			{
			Button_25.SetActive(true);
			}
				
		}
		if(collision.gameObject.name =="26")
		{
			CName = "Luchador";

			ObscuredInt a25 = ObscuredPrefs.GetInt("Luchador");

			if(a25==1)
			{
			Play26.SetActive(true);
			Button_26.SetActive(false);
			}
			if(a25==0)
			{
			Button_26.SetActive(true);
			}
				
		}
		// The last slot. Its pref key "Footballer" matches its display name exactly.
		if(collision.gameObject.name =="27")
		{
			CName = "Footballer";

			ObscuredInt a26 = ObscuredPrefs.GetInt("Footballer");

			if(a26==1)
			{
			Play27.SetActive(true);
			Button_27.SetActive(false);
			}
			if(a26==0)
			{
			Button_27.SetActive(true);
			}
				
		}
	}
	/// <summary>
	/// Resolves the component lazily on the first read and then returns the cached reference. If
	/// the scene holds no Character_Select, a new GameObject with one is added at runtime. That new
	/// component's public object fields are not assigned by this getter.
	/// </summary>
	public static Character_Select Instance
	{
		get
		{
			if (_instance == null)
			{
				// Searches the loaded scene for an existing component before falling back to
				// creating one.
				_instance = FindObjectOfType(typeof(Character_Select)) as Character_Select;
				if (_instance == null)
				{
					_instance = new GameObject("Character_Select").AddComponent<Character_Select>();
				}
			}
			return _instance;
		}
	}
}
