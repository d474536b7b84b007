/*
 * Runs xUnit checks on the scene scripts that sit outside the four shared stage controllers, each
 * driven by loading a scene, clicking named buttons, stepping frames and reading labels, prefs or
 * the host log. Every test inherits the reset in Play, so it starts from an empty scene with
 * cleared prefs, time scale 1, portrait orientation, a Finished ad result and random seed 7.
 * Endless and Picker load a scene and step frames before returning its controller, so tests see
 * the state after start-up. Random checks count outcomes over many seeded runs and accept a band
 * around the expected share.
 */
using System;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// Jobs 14 to 25, in the scenes that the start builds.
public class GameTests : Play
{
	/// <summary>
	/// Loads C_Stage1 and steps one frame so the scene's start-up has run, then casts the
	/// registered player to Bounce_basics_C1; the cast throws if the scene built another type.
	/// </summary>
	static Bounce_basics_C1 Endless ()
	{
		Scenes.Load ("C_Stage1");
		Host.Step ();
		return (Bounce_basics_C1)Scenes.Player;
	}

	/// <summary>
	/// Steps two frames after loading before searching; FindObjectOfType gives null when no
	/// Character_Select exists, and callers reading its fields would then throw.
	/// </summary>
	static Character_Select Picker ()
	{
		Scenes.Load ("C_Select");
		Host.Step (2);
		return (Character_Select)UnityEngine.Object.FindObjectOfType (typeof (Character_Select));
	}

	[Fact]
	public void In_stage3_a_pickup_shows_on_the_score_label_the_next_frame ()
	{
		Scenes.Load ("Stage3");
		Host.Step ();
		Click ("Right");
		Host.Step (2);
		// The expected -1 means a score pickup lowers the count, and the label must show it two
		// frames after the click.
		Assert.Equal ("-1", Label ("Score"));
	}

	[Fact]
	public void The_endless_path_goes_on_while_each_move_is_paid_by_a_pickup ()
	{
		var p = Endless ();
		// Each of the 55 moves looks one unit along minus z: if an active Score pickup is there
		// the test clicks Right, otherwise left, so every move lands on a pickup; five frames per
		// move let each hop finish before the next look.
		for (int i = 0; i < 55; i++) {
			var ahead = p.transform.position + new Vector3 (0, 0, -1);
			Click (Host.Objects.Any (g => g.name == "Score" && g.activeSelf && g.transform.position == ahead) ? "Right" : "left");
			Host.Step (5);
		}
		Assert.False (p.Menu.activeSelf);
		Assert.Equal (55, p.save);
		Assert.Equal (55, p.scorevalue);
		Assert.Equal ("55", Label ("Score_C"));
		Assert.Equal (1f, Progress_c.Instance.progressbar.value);
		Assert.Equal (5, Coins);
	}

	[Fact]
	public void An_unpaid_move_ends_the_run_and_restart_clears_it ()
	{
		var p = Endless ();
		// A left click with no pickup ahead is an unpaid move, and five frames later the run must
		// be over.
		Click ("left");
		Host.Step (5);
		Assert.True (p.Menu.activeSelf && p.CoinUI.activeSelf && p.fake.activeSelf);
		Assert.False (p.real.activeSelf || p.Left_B.activeSelf || p.Right_B.activeSelf || p.stopbutton.activeSelf || p.playbutton.activeSelf);
		// The dead run reports score 0 to the C_Stage1 board and stores 2 under stopview.
		Assert.Contains ("score 0 to board_C_Stage1", Host.Log);
		Assert.True (Logged ("sound die"));
		Assert.Equal (2, PlayerPrefs.GetInt ("stopview"));
		// Pausing first sets time scale to 0, so the next checks prove Restart brings it back to 1
		// and clears stopview.
		p.gamestop ();
		Click ("Restart");
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (0, PlayerPrefs.GetInt ("stopview"));
		Assert.Equal ("C_Stage1", Host.Requested);
		Click ("GoMain");
		Assert.Equal ("Main", Host.Requested);
		// Requested is cleared so the Escape check proves the key itself asks for Main, not the
		// earlier GoMain click.
		Host.Requested = null;
		Host.Key (KeyCode.Escape);
		Assert.Equal ("Main", Host.Requested);
	}

	[Fact]
	public void Pausing_forgives_the_move_under_way_and_a_car_ends_the_run ()
	{
		var p = Endless ();
		Click ("Right");
		// Pausing in the same frame as the Right click must leave save equal to scorevalue, so the
		// hop already started is not counted as unpaid and the menu stays hidden.
		Scenes.Buttons["gamestop"] ();
		Assert.Equal (p.scorevalue, p.save);
		Assert.False (p.Menu.activeSelf);
		Touch (p, "Car", "gameover");
		Assert.True (p.Menu.activeSelf && Logged ("sound die"));
		Assert.Equal (2, PlayerPrefs.GetInt ("stopview"));
		Host.Key (KeyCode.Escape);
		Assert.Equal (("Main", 1f), (Host.Requested, Time.timeScale));
	}

	[Fact]
	public void The_picker_restores_its_place_marks_cleared_stages_and_shows_the_touched_character ()
	{
		// The picker must reset LastRespawn to 0 on start and place SCStop at the stored LastP.
		ObscuredPrefs.SetInt ("LastRespawn", 2);
		ObscuredPrefs.SetVector3 ("LastP", new Vector3 (-4, 0, 0));
		// These stored clears must light Clear1, Clear27 and Hard3, while marks for stages left
		// unset stay hidden.
		foreach (var key in new[] { "Stage3", "Stage29", "Stage5_H", "Robber" }) ObscuredPrefs.SetInt (key, 1);
		var s = Picker ();
		Assert.Equal (0, ObscuredPrefs.GetInt ("LastRespawn"));
		Assert.Equal (new Vector3 (-4, 0, 0), s.SCStop.transform.position);
		Assert.True (s.Clear1.activeSelf && s.Clear27.activeSelf && s.Hard3.activeSelf);
		Assert.False (s.Clear2.activeSelf || s.Hard1.activeSelf || s.Clear3.activeSelf);
		// At LastP -4 the touched character is Robber, stored as 1, so its play button Play5 shows
		// and its buy button Button_5 does not.
		Assert.Equal ("Robber", Character_Name.Name);
		Assert.True (s.Play5.activeSelf);
		Assert.False (s.Button_5.activeSelf);
		// A drag of one place reaches Hobo, stored as nothing, so Button_6 shows; LastP moves from
		// -4 to -5, one unit per place.
		Scenes.Drag (1);
		Assert.Equal ("Hobo", Character_Name.Name);
		Assert.True (s.Button_6.activeSelf);
		Assert.False (s.Play5.activeSelf);
		Assert.Equal (new Vector3 (-5, 0, 0), ObscuredPrefs.GetVector3 ("LastP"));
		Click ("mainback");
		Assert.Equal ("Main", Host.Requested);
		Host.Requested = null;
		Host.Key (KeyCode.Escape);
		Assert.Equal ("Main", Host.Requested);
	}

	[Fact]
	public void A_stored_unlock_value_other_than_0_or_1_shows_neither_play_nor_buy ()
	{
		// A stored 2 is neither locked nor unlocked, so once the drag reaches Police both its
		// buttons must stay hidden.
		ObscuredPrefs.SetInt ("Police", 2);
		var s = Picker ();
		Scenes.Drag (1);
		Assert.Equal ("Police", Character_Name.Name);
		Assert.False (s.Play2.activeSelf || s.Button_2.activeSelf);
	}

	[Theory, InlineData (1, 0, 70), InlineData (1, 1, 0), InlineData (0, 0, 0)]
	public void The_review_prompt_rolls_70_in_100_after_stage3_only_while_reviews_is_0 (int stage3, int reviews, int percent)
	{
		ObscuredPrefs.SetInt ("Stage3", stage3);
		ObscuredPrefs.SetInt ("Reviews", reviews);
		// Each of the 200 pickers rolls again; the band runs from 1.8 to 2.2 times the percent, so
		// for 70 the count must fall between 126 and 154, and for 0 it must be exactly 0.
		int shown = Enumerable.Range (0, 200).Count (i => Picker ().Review.activeSelf);
		Assert.InRange (shown, percent * 18 / 10, percent * 22 / 10);
	}

	[Fact]
	public void The_coin_label_follows_the_stored_coins ()
	{
		Scenes.Load ("Main");
		ObscuredPrefs.SetInt ("coin", 120);
		// Twelve frames after each change let the label refresh; its text keeps a leading space
		// before the number.
		Host.Step (12);
		Assert.Equal (" 120", Label ("Coins"));
		ObscuredPrefs.SetInt ("coin", 340);
		Host.Step (12);
		Assert.Equal (" 340", Label ("Coins"));
	}

	[Fact]
	public void The_name_label_shows_the_touched_character ()
	{
		Picker ();
		Host.Step (12);
		Assert.Equal (" Business Man", Label ("Name"));
		Scenes.Drag (2);
		Host.Step (12);
		Assert.Equal (" Doctor", Label ("Name"));
	}

	[Fact]
	public void A_finished_ad_pays_250_coins_once_and_holds_the_game_while_it_shows ()
	{
		Scenes.Load ("Main");
		ObscuredPrefs.SetInt ("coin", 100);
		Click ("ShowAd");
		// The ad completes within the click: time scale is already 0 and 250 coins are added, so
		// 100 becomes 350; one step later time runs again and no second payment arrives.
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (350, Coins);
		Assert.Contains ("ad default", Host.Log);
		Assert.Contains ("sound coin", Host.Log);
		Host.Step ();
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (350, Coins);
	}

	[Theory, InlineData (ShowResult.Skipped), InlineData (ShowResult.Failed)]
	public void A_skipped_or_failed_ad_pays_nothing (ShowResult result)
	{
		Scenes.Load ("Main");
		// Sets the outcome the ad reports; the Play constructor puts it back to Finished for every
		// other test.
		Advertisement.result = result;
		Click ("ShowAd");
		Assert.Equal (0, Coins);
		Assert.DoesNotContain ("sound coin", Host.Log);
	}

	[Fact]
	public void The_interstitial_loads_at_start_and_relive_shows_it_about_40_in_100 ()
	{
		Endless ();
		Assert.True (Logged ("interstitial loaded"));
		// With the seeded generator, 1000 relive calls must show the interstitial 360 to 440
		// times, 400 plus or minus 40.
		for (int i = 0; i < 1000; i++) ADMob.Instance.relive ();
		Assert.InRange (Host.Log.Count (l => l == "interstitial shown"), 360, 440);
	}

	[Fact]
	public void The_camera_trails_the_player_at_height_0_and_sizes_to_the_orientation ()
	{
		Scenes.Load ("Stage3");
		var cam = GameObject.Find ("Main Camera");
		// One left hop in portrait leaves the camera at height 0, trailing on x between -0.9 and
		// -0.1, with size 7.
		Click ("left");
		Host.Step (5);
		Assert.Equal (0f, cam.transform.position.y);
		Assert.InRange (cam.transform.position.x, -0.9f, -0.1f);
		Assert.Equal (7f, cam.GetComponent<Camera> ().orthographicSize);
		// Each landscape side is reached from portrait with a frame between, so the size of 4.5
		// must come from the switch itself rather than from a leftover value.
		foreach (var orientation in new[] { ScreenOrientation.LandscapeLeft, ScreenOrientation.LandscapeRight }) {
			Screen.orientation = ScreenOrientation.Portrait;
			Host.Step ();
			Screen.orientation = orientation;
			Host.Step ();
			Assert.Equal (4.5f, cam.GetComponent<Camera> ().orthographicSize);
		}
	}

	[Fact]
	public void The_hop_animation_follows_justJump ()
	{
		Scenes.Load ("Stage3");
		var anim = ((Bounce_basics)Scenes.Player).real.GetComponent<Animator> ();
		Click ("left");
		// The die bool is set on the click and cleared after the five-frame hop.
		Assert.True (anim.bools["die"]);
		Host.Step (5);
		Assert.False (anim.bools["die"]);
	}

	[Fact]
	public void A_scene_button_loads_its_level_with_a_click_and_an_empty_one_does_nothing ()
	{
		Scenes.Load ("Main");
		Click ("Challenge");
		Assert.Equal ("C_Stage1", Host.Requested);
		Assert.Contains ("sound menuclick", Host.Log);
		Host.Requested = null;
		Host.Log.Clear ();
		// A ChangeScene with an empty levelName must request no scene and log nothing, not even
		// the click sound.
		var empty = new GameObject ("Empty").AddComponent<ChangeScene> ();
		empty.levelName = "";
		Host.Tap (empty.ChangeToScee);
		Assert.Null (Host.Requested);
		Assert.Empty (Host.Log);
	}

	[Fact]
	public void Each_press_lays_a_random_lane_3_units_further_along_minus_z ()
	{
		var generation = new GameObject ("Generation").AddComponent<Generation> ();
		// Every public field of Generation gets a fresh named GameObject to copy; 100 taps must
		// give 100 clones at z equal to -1 - 3i, that is -1, -4, -7 and so on, with 11 distinct
		// names among them.
		foreach (var f in typeof (Generation).GetFields ()) f.SetValue (generation, new GameObject (f.Name));
		for (int i = 0; i < 100; i++) Host.Tap ();
		var copies = Host.Objects.Where (g => g.name.EndsWith ("(Clone)")).ToList ();
		Assert.Equal (Enumerable.Range (0, 100).Select (i => -1f - 3 * i), copies.Select (g => g.transform.position.z));
		Assert.Equal (11, copies.Select (g => g.name).Distinct ().Count ());
	}

	[Fact]
	public void The_mover_moves_by_both_distances_over_time_after_the_delay ()
	{
		var mover = new GameObject ("Mover");
		var play = mover.AddComponent<iTweenPlay> ();
		(play.Ahashtype, play.Adistance, play.Bhashtype, play.Bdistance) = ("x", 2f, "z", -1f);
		(play.time, play.delay, play.looptype) = (1f, 0.5f, "none");
		// The mover runs at x 2 and z -1 over 1 second after a 0.5 second delay: 30 frames stay
		// inside the delay, at 60 frames t is (1 - 0.5) / 1 = 0.5, giving (1, 0, -0.5), and 60
		// more reach (2, 0, -1), where loop type none clamps t at 1.
		Host.Step (30);
		Assert.Equal (Vector3.zero, mover.transform.position);
		Host.Step (30);
		Assert.Equal (new Vector3 (1, 0, -0.5f), mover.transform.position);
		Host.Step (60);
		Assert.Equal (new Vector3 (2, 0, -1), mover.transform.position);
	}

	[Fact]
	public void Sounds_pick_their_clips_in_the_stated_shares ()
	{
		Scenes.Open ("Main");
		var s = Sound.Instance;
		foreach (var (play, shares) in new (Action, (string, int)[])[] {
			(s.playmove, new[] { ("foot1", 20), ("foot2", 20), ("foot3", 20), ("foot4", 20), ("foot5", 20) }),
			(s.playerdie, new[] { ("die1", 25), ("die2", 25), ("die3", 25), ("die4", 25) }),
			(s.playercarsound, new[] { ("carsound1", 33), ("carsound2", 37), ("carsound3", 30) }),
			(s.playercarcrash, new[] { ("carcrash1", 50), ("carcrash2", 50) }),
		}) {
			Host.Log.Clear ();
			for (int i = 0; i < 4000; i++) play ();
			// Each action runs 4000 times, so a share s in 100 expects s times 40 hits, within 100
			// either way; a share of 20 must land between 700 and 900.
			foreach (var (clip, share) in shares) Assert.InRange (Host.Log.Count (l => l == "sound " + clip), share * 40 - 100, share * 40 + 100);
		}
		Host.Log.Clear ();
		s.playercoin ();
		s.saverespawn ();
		s.playerclcik ();
		s.playerclear ();
		// The four single-clip sounds must log in call order and nothing else.
		Assert.Equal (new[] { "sound coin", "sound savezone", "sound menuclick", "sound clear" }, Host.Log);
		// With no Sound in the scene, Instance makes one that can play.
		Host.Load ("");
		Sound.Instance.playerclcik ();
		// The fresh instance logs the sound prefix with an empty clip name.
		Assert.Equal ("sound ", Host.Log.Last ());
	}
}
