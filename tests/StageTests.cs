/*
 * Runs one set of stage expectations on each controller in Controllers, every player built as the
 * Stage3 scene builds one, with the per-type aims and facings kept in Moves. Controllers are held
 * as dynamic, so tests read fields and call methods by name whatever the type. Bounce_basics_T and
 * Bounce3, which move by named buttons, get their own tests or extra InlineData rows. Touch from
 * Play places a trigger and steps one frame, so each trigger's effect is checked right after it
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

// Jobs 1 to 13: the stage controllers, each on a player built as the Stage3 scene builds one.
public class StageTests : Play
{
	/// <summary>
	/// A controller added here also needs a Moves entry, or the direction test throws on the
	/// dictionary lookup.
	/// </summary>
	public static TheoryData<Type> Controllers = new TheoryData<Type> { typeof (Bounce_Up), typeof (Bounce_down), typeof (Bounce_basics), typeof (Bounce_basics1) };

	// Where Right and left aim, and the facing each one sets.
	static readonly Dictionary<Type, (Vector3, float, Vector3, float)> Moves = new Dictionary<Type, (Vector3, float, Vector3, float)> {
		// Each row holds the Right offset, the y facing after Right, the left offset and the y
		// facing after left, in degrees; Bounce_Up steps +x and +z, the others -z and -x.
		[typeof (Bounce_Up)] = (new Vector3 (1, 0, 0), 90, new Vector3 (0, 0, 1), 0),
		[typeof (Bounce_down)] = (new Vector3 (0, 0, -1), -90, new Vector3 (-1, 0, 0), 0),
		[typeof (Bounce_basics)] = (new Vector3 (0, 0, -1), 0, new Vector3 (-1, 0, 0), 90),
		[typeof (Bounce_basics1)] = (new Vector3 (0, 0, -1), 0, new Vector3 (-1, 0, 0), 90),
	};

	/// <summary>
	/// The type is only known at run time, so Scenes.Stage&lt;T&gt; is reached by reflection; one
	/// frame is stepped so the player's start-up has run.
	/// </summary>
	static dynamic Stage (Type type)
	{
		Scenes.Open ("Stage3");
		dynamic p = typeof (Scenes).GetMethod ("Stage").MakeGenericMethod (type).Invoke (null, null);
		Host.Step ();
		return p;
	}

	[Theory, MemberData (nameof (Controllers))]
	public void A_direction_button_aims_and_the_tap_release_hops (Type type)
	{
		dynamic p = Stage (type);
		Component c = p;
		var (right, rightY, left, leftY) = Moves[type];
		// Right only turns the piece: after three frames the facing matches and the position is
		// still zero, and the tap then starts a hop that sets justJump until it lands five frames
		// later.
		p.Right ();
		Host.Step (3);
		Assert.Equal (rightY, c.transform.rotation.eulerAngles.y);
		Assert.Equal (Vector3.zero, c.transform.position);
		Host.Tap ();
		Assert.True (p.justJump);
		Host.Step (5);
		Assert.False (p.justJump);
		Assert.Equal (right, c.transform.position);
		// The left click aims and hops in one action, so the position becomes the sum of both
		// offsets, for Bounce_Up (1, 0, 0) plus (0, 0, 1) = (1, 0, 1).
		Click ("left");
		Host.Step (5);
		Assert.Equal (leftY, c.transform.rotation.eulerAngles.y);
		Assert.Equal (right + left, c.transform.position);
	}

	[Theory, MemberData (nameof (Controllers))]
	public void A_tap_before_any_direction_leaves_the_piece_where_the_scene_put_it (Type type)
	{
		Scenes.Open ("Stage3");
		var g = new GameObject ("Player");
		g.transform.position = new Vector3 (3, 0, -2);
		// The player is built by hand at (3, 0, -2) and no direction is ever chosen, so the tap
		// must not move it.
		typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (type).Invoke (g, null);
		Host.Step ();
		Host.Tap ();
		Host.Step (5);
		Assert.Equal (new Vector3 (3, 0, -2), g.transform.position);
	}

	[Theory, MemberData (nameof (Controllers))]
	public void A_tap_during_a_hop_starts_no_new_one (Type type)
	{
		dynamic p = Stage (type);
		Click ("Right");
		// The tap comes in the same frame as the Right click, while that hop is under way, and
		// justJump must stay false.
		Host.Tap ();
		Assert.False (p.justJump);
	}

	[Theory, MemberData (nameof (Controllers))]
	public void The_timer_adds_1000_a_second_and_pause_stops_it_and_the_controls (Type type)
	{
		dynamic p = Stage (type);
		// Together with the frame Stage already stepped, this makes 60 frames, which must add
		// exactly 1000 to seconds.
		Host.Step (59);
		Assert.Equal (1000, p.seconds);
		Click ("gamestop");
		int seconds = p.seconds, part = p.partofSeconds;
		// While paused, seconds and partofSeconds must not change over 90 frames.
		Host.Step (90);
		Assert.Equal ((seconds, part), ((int)p.seconds, (int)p.partofSeconds));
		Assert.Equal (0f, Time.timeScale);
		Assert.True (p.playbutton.activeSelf);
		Assert.False (p.stopbutton.activeSelf || p.Left_B.activeSelf || p.Right_B.activeSelf);
		Click ("gameplay");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (p.playbutton.activeSelf);
		Assert.True (p.stopbutton.activeSelf && p.Left_B.activeSelf && p.Right_B.activeSelf);
		Host.Step (60);
		// After resuming, another 60 frames add exactly one more 1000.
		Assert.Equal (seconds + 1000, p.seconds);
	}

	[Theory, MemberData (nameof (Controllers))]
	public void A_score_pickup_counts_down_and_checkpoints_are_stored (Type type)
	{
		dynamic p = Stage (type);
		Component c = p;
		// The pickup lowers scorevalue and the static Score.score to -1 and is destroyed, which
		// Unity's null comparison on the reference shows.
		var pickup = Touch (c, "Score");
		Host.Step ();
		Assert.Equal (-1, p.scorevalue);
		Assert.Equal (-1, Score.score);
		Assert.True (pickup == null);
		for (int n = 1; n <= 4; n++) {
			// The log is cleared on each pass so a savezone sound from an earlier checkpoint
			// cannot satisfy the check.
			Host.Log.Clear ();
			Touch (c, "Respawn" + n);
			Assert.Equal (n, ObscuredPrefs.GetInt ("LastRespawn"));
			Assert.Contains ("sound savezone", Host.Log);
		}
	}

	[Theory, MemberData (nameof (Controllers))]
	public void Game_over_shows_the_menu_and_a_respawn_costs_100_coins (Type type)
	{
		dynamic p = Stage (type);
		Component c = p;
		Touch (c, "Car", "gameover");
		Assert.True (Logged ("sound die"));
		Assert.True (p.fake.activeSelf && p.Menu.activeSelf && p.CoinUI.activeSelf);
		Assert.False (p.real.activeSelf || p.Left_B.activeSelf || p.Right_B.activeSelf || p.stopbutton.activeSelf || p.playbutton.activeSelf || p.SpawnUI.activeSelf);
		// With checkpoint 2 stored, the second death offers SpawnUI; the respawn then takes 100 of
		// 150 coins, leaving 50, and puts the piece at the PX_spawn2, PZ_spawn2 point facing 90
		// degrees.
		Touch (c, "Respawn2");
		Touch (c, "Car", "gameover");
		Assert.True (p.SpawnUI.activeSelf);
		ObscuredPrefs.SetInt ("coin", 150);
		Click ("Respawn");
		Assert.Equal (50, Coins);
		Assert.Equal (new Vector3 (p.PX_spawn2, 0, p.PZ_spawn2), c.transform.position);
		Assert.Equal (90f, c.transform.rotation.eulerAngles.y);
		Assert.True (p.real.activeSelf && p.Left_B.activeSelf && p.Right_B.activeSelf);
		Assert.False (p.fake.activeSelf || p.Menu.activeSelf);
		// The next stage built offers no respawn to a checkpoint of this one.
		p = Stage (type);
		Touch ((Component)p, "Car", "gameover");
		Assert.False (p.SpawnUI.activeSelf);
	}

	[Theory, MemberData (nameof (Controllers))]
	public void Respawn_needs_100_coins_and_a_stored_checkpoint (Type type)
	{
		dynamic p = Stage (type);
		Component c = p;
		Touch (c, "Car", "gameover");
		ObscuredPrefs.SetInt ("coin", 100);
		// 100 coins but no checkpoint is refused, then checkpoint 3 with 99 coins is refused too;
		// a refusal leaves coins, menu, hidden piece and position as they were.
		p.Respawn ();
		Assert.True (p.Menu.activeSelf);
		Touch (c, "Respawn3");
		ObscuredPrefs.SetInt ("coin", 99);
		p.Respawn ();
		Assert.Equal (99, Coins);
		Assert.True (p.Menu.activeSelf);
		Assert.False (p.real.activeSelf);
		Assert.Equal (Vector3.zero, c.transform.position);
	}

	[Theory, MemberData (nameof (Controllers))]
	public void Clearing_reports_the_time_and_pays_200_coins_only_the_first_time (Type type)
	{
		dynamic p = Stage (type);
		Component c = p;
		Host.Step (59);
		// The 60 frames give a time of 1000, the value reported to the Stage3 board, and the log
		// must hold exactly these four lines in this order.
		Touch (c, "Finish", "ReportScore");
		Assert.Equal (new[] { "sound clear", "score 1000 to board_Stage3", "progress 100 on achievement_Stage3", "sound coin" }, Host.Log);
		Assert.Equal (200, Coins);
		Assert.Equal (1, ObscuredPrefs.GetInt ("Stage3"));
		Assert.True (p.Menu.activeSelf && p.finishUI.activeSelf);
		Assert.False (p.SpawnUI.activeSelf || p.CoinUI.activeSelf || p.Left_B.activeSelf || p.Right_B.activeSelf || p.stopbutton.activeSelf || p.playbutton.activeSelf);
		// With Stage3 now stored as 1, a second finish pays nothing.
		Touch (c, "Finish", "ReportScore");
		Assert.Equal (200, Coins);
	}

	[Theory, MemberData (nameof (Controllers))]
	public void Restart_clears_the_checkpoint_and_reloads_and_the_other_buttons_leave (Type type)
	{
		dynamic p = Stage (type);
		// Touching Respawn1 first gives Restart a checkpoint to clear.
		Touch ((Component)p, "Respawn1");
		Click ("Restart");
		Assert.Equal (0, ObscuredPrefs.GetInt ("LastRespawn"));
		Assert.Equal ("Stage3", Host.Requested);
		foreach (var (button, level) in new[] { ("Cselect", "C_Select"), ("Challenger", "C_Stage1"), ("GoMain", "Main") }) {
			Click (button);
			Assert.Equal (level, Host.Requested);
		}
		p.gamestop ();
		// In these stages Escape after a pause requests C_Select and restores time scale 1.
		Host.Key (KeyCode.Escape);
		Assert.Equal (("C_Select", 1f), (Host.Requested, Time.timeScale));
	}

	[Theory, MemberData (nameof (Controllers))]
	public void Stage_triggers_load_stages_toggle_the_ui_and_play_car_sounds (Type type)
	{
		dynamic p = Stage (type);
		Component c = p;
		foreach (var (tag, level) in new[] { ("tutorialstart", "Stage1"), ("tutorialend", "Stage2"), ("tutorialstart2", "Stage2"), ("tutorialend2", "Stage3") }) {
			// The tutorial flag stays 0 through the first three triggers and reads 1 only after
			// tutorialend2.
			Assert.Equal (0, ObscuredPrefs.GetInt ("tutorial"));
			Touch (c, "Trigger", tag);
			Assert.Equal (level, Host.Requested);
		}
		Assert.Equal (1, ObscuredPrefs.GetInt ("tutorial"));
		Touch (c, "Trigger", "closeui");
		Assert.False (p.CloseUI.activeSelf);
		Touch (c, "Trigger", "openui");
		Assert.True (p.CloseUI.activeSelf);
		Touch (c, "Trigger", "carsound");
		Touch (c, "Trigger", "carcrash");
		Assert.True (Logged ("sound carsound") && Logged ("sound carcrash"));
	}

	[Theory, MemberData (nameof (Controllers)), InlineData (typeof (Bounce_basics_T))]
	public void Board_buttons_open_the_play_games_and_social_boards (Type type)
	{
		Stage (type);
		foreach (var button in new[] { "Breaderbord", "Achievements", "AllAchievements", "Allboard" }) Click (button);
		// Sound lines are filtered out so only the board and achievement calls are compared, in
		// click order.
		Assert.Equal (new[] { "play games board board_Stage3", "play games achievements", "achievements", "leaderboards" }, Host.Log.Where (l => !l.StartsWith ("sound")));
	}

	[Fact]
	public void The_tutorial_moves_by_named_buttons_and_clears_without_reward ()
	{
		dynamic p = Stage (typeof (Bounce_basics_T));
		Component c = p;
		// The tutorial moves by the named button right plus a tap, landing at (1, 0, 0).
		Host.Button ("right");
		Host.Tap ();
		Host.Step (5);
		Assert.Equal (new Vector3 (1, 0, 0), c.transform.position);
		Touch (c, "Respawn1");
		Assert.Equal (1, ObscuredPrefs.GetInt ("LastRespawn"));
		Touch (c, "Respawn2");
		Touch (c, "Car", "gameover");
		Assert.True (p.Menu.activeSelf && p.SpawnUI.activeSelf && p.fake.activeSelf);
		Assert.False (p.real.activeSelf || p.Left_B.activeSelf);
		ObscuredPrefs.SetInt ("coin", 100);
		Click ("Respawn");
		// Here too a respawn takes 100 coins, leaving 0, and returns the piece to (0, 0, -4) for
		// checkpoint 2.
		Assert.Equal (0, Coins);
		Assert.Equal (new Vector3 (0, 0, -4), c.transform.position);
		Assert.False (p.Menu.activeSelf);
		Touch (c, "Finish", "ReportScore");
		// Finishing the tutorial pays nothing and reports score 0, yet still stores Stage3 as
		// cleared.
		Assert.Equal (0, Coins);
		Assert.Equal (1, ObscuredPrefs.GetInt ("Stage3"));
		Assert.True (p.Menu.activeSelf && p.finishUI.activeSelf);
		Assert.Contains ("score 0 to board_Stage3", Host.Log);
		Click ("Restart");
		Assert.Equal (0, ObscuredPrefs.GetInt ("LastRespawn"));
		Assert.Equal ("Stage3", Host.Requested);
		Click ("GoMain");
		Assert.Equal ("Main", Host.Requested);
		Click ("Cselect");
		Assert.Equal ("C_Select", Host.Requested);
		Click ("GoMain");
		Host.Key (KeyCode.Escape);
		// After GoMain, Escape still requests C_Select.
		Assert.Equal ("C_Select", Host.Requested);
	}

	[Fact]
	public void Bounce3_moves_by_named_buttons_counts_pickups_up_and_reloads_stage2_on_game_over ()
	{
		dynamic p = Stage (typeof (Bounce3));
		Component c = p;
		// Each named button plus a tap moves one unit, right +x, up +z, left -x, down -z, so the
		// square ends back at zero.
		foreach (var (button, at) in new[] { ("right", new Vector3 (1, 0, 0)), ("up", new Vector3 (1, 0, 1)), ("left", new Vector3 (0, 0, 1)), ("down", Vector3.zero) }) {
			Host.Button (button);
			Host.Tap ();
			Host.Step (5);
			Assert.Equal (at, c.transform.position);
		}
		Touch (c, "Score");
		Host.Step ();
		// In Bounce3 a pickup counts up, to 1, unlike the four shared controllers.
		Assert.Equal (1, p.scorevalue);
		Assert.Equal (1, Score.score);
		Touch (c, "Car", "gameover");
		// Game over in Bounce3 requests Stage2.
		Assert.Equal ("Stage2", Host.Requested);
	}

	[Theory, InlineData (typeof (Bounce_basics_T)), InlineData (typeof (Bounce3))]
	public void Named_buttons_are_ignored_until_the_piece_has_settled (Type type)
	{
		dynamic p = Stage (type);
		Component c = p;
		Host.Button ("up");
		Host.Tap ();
		Host.Button ("left");
		Host.Step (6);
		// The left press during the hop is ignored, so six frames later the piece is only at (0,
		// 0, 1); pressed again once it has settled, left plus a tap reaches (-1, 0, 1).
		Assert.Equal (new Vector3 (0, 0, 1), c.transform.position);
		Host.Button ("left");
		Host.Tap ();
		Host.Step (5);
		Assert.Equal (new Vector3 (-1, 0, 1), c.transform.position);
	}
}
