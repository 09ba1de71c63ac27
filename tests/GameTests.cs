/*
 * One test a job, through the start's own levels and commands, then the rules the jobs rest on.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Host, PlayerPrefs and Time are static and outlive each test, so every load resets the prefs,
	/// the time scale and the quit flag before registering the levels.
	/// </summary>
	static string load(int level, int high_score = 0, int music = 1) {
		PlayerPrefs.SetInt("HighScore", high_score);
		PlayerPrefs.SetInt("music", music);
		Time.timeScale = 1;
		Host.quit = false;
		Program.register();
		Application.LoadLevel(level);
		// Two frames: the first ends by building the level, and the second runs its scripts' Start
		// and Update.
		return run("wait 0.04");
	}

	static string run(string command) => Program.run(command);
	/// <summary>
	/// FindLast picks the newest object of that name, such as the latest hurdle copy; killed
	/// objects leave Host.objects, so it gives null for them.
	/// </summary>
	static GameObject find(string name) => Host.objects.FindLast(o => o.name == name);

	// steers the player at the next gap ahead, as a player would
	static void fly(float seconds) {
		// One frame per 0.02 s; each frame holds while the player is below the centre of the
		// nearest gap that is not yet more than 1 unit behind, and otherwise releases.
		for (int i = (int)System.Math.Round(seconds / 0.02f); i > 0; i--) {
			var player = find("player");
			if (player) {
				var p = player.transform.position;
				var gap = Host.objects.Where(o => o.name == "gap" && o.transform.position.x > p.x - 1).OrderBy(o => o.transform.position.x).FirstOrDefault();
				if (gap && p.y < gap.transform.position.y) Host.press(-1, -1);
				else Host.release();
			}
			Host.frame(0.02f);
		}
	}

	// taps to start and flies past the start trigger
	static GameObject play(int high_score = 0) {
		load(1, high_score);
		// A tap at the middle starts the run, and 2 s of flying carries the player through the
		// start trigger.
		run("tap 400 300");
		fly(2);
		return find("player");
	}

	static void die() {
		run("release");
		// Runs single frames until the player is gone, giving up after 300 frames, that is 6 s.
		for (int i = 0; i < 300 && find("player"); i++) run("wait 0.02");
	}

	[Fact]
	public void splash_for_two_seconds_then_the_menu_with_the_high_score() {
		load(0, high_score: 7);
		// The 0.04 s from load plus 1.9 s is still splash; 0.2 s more passes the 2 s mark.
		Assert.StartsWith("gui: splash", run("wait 1.9"));
		Assert.Contains("\"High Score:7\"", run("wait 0.2"));
	}

	[Fact]
	public void music_toggle_saves_the_choice_and_sets_the_volume() {
		load(0);
		run("wait 2");
		// The press lands on the music toggle; a second tap there switches it back.
		run("tap 750 50");
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.Equal(0, find("menu").GetComponent<AudioSource>().volume);
		Assert.Contains("button music_off", run("tap 750 50"));
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Equal(1, find("menu").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void play_loads_the_game() {
		load(0);
		run("wait 2");
		Assert.Contains("level loaded: 1", run("tap 380 160"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void quit_asks_and_yes_quits_no_returns() {
		load(0);
		run("wait 2");
		run("tap 380 300");
		Assert.Contains("button yes, button no", run("tap 500 200"));
		Assert.Contains("button play", run("tap 380 300"));
		Assert.False(Host.quit);
		Assert.Contains("* quit", run("tap 250 200"));
		Assert.True(Host.quit);
	}

	[Fact]
	public void store_buttons_open_their_urls() {
		load(0);
		run("wait 2");
		Assert.Contains("url opened: https://play.google.com/store/search?q=IxriVan", run("tap 550 300"));
		Assert.Contains("url opened: market://details?id=com.ixrivan.BlackSea", run("tap 200 300"));
	}

	[Theory]
	[InlineData(1, true)]
	[InlineData(0, false)]
	public void game_music_plays_only_when_on(int music, bool plays) {
		Assert.Equal(plays, load(1, music: music).Contains("plays music"));
	}

	[Fact]
	public void a_tap_starts_the_run_and_the_start_trigger_hands_over_control() {
		load(1);
		run("wait 1");
		// Before the tap the player has not moved from where the level put it.
		Assert.Equal(-6, find("player").transform.position.x);
		run("tap 400 300");
		Assert.True(find("trail").activeSelf);
		run("wait 2");
		Assert.True(find("player").GetComponent<PlayerMovement>().enabled);
		Assert.True(find("camera").GetComponent<CameraFollow>().enabled);
		Assert.True(find("background").GetComponent<BackgroundRepeat>().enabled);
	}

	[Fact]
	public void hold_rises_and_release_falls() {
		var player = play();
		float y = player.transform.position.y;
		run("hold");
		run("wait 0.2");
		Assert.True(player.transform.position.y > y + 0.6f);
		y = player.transform.position.y;
		run("release");
		run("wait 0.2");
		Assert.True(player.transform.position.y < y - 0.6f);
	}

	[Fact]
	public void camera_keeps_its_sideways_offset() {
		var player = play();
		var camera = find("camera").transform;
		float offset = camera.position.x - player.transform.position.x;
		fly(1);
		Assert.Equal(offset, camera.position.x - player.transform.position.x, 3);
		Assert.Equal(1, camera.position.y);
	}

	[Fact]
	public void a_triangle_first_then_every_30_seconds_another_kind() {
		play();
		// check 3 is the triangle kind, as the name table below and hurdle() show.
		Assert.Equal(3, PlayerMovement.check);
		// 8 ahead of where the player met the start trigger (x -3.65)
		Assert.InRange(find("triangle").transform.position.x, 4.3f, 4.4f);
		fly(30);
		Assert.Contains("print: switch", Host.screen());
		Assert.NotEqual(3, PlayerMovement.check);
		// check indexes this table by kind: 1 ring, 2 pipe, 4 rock; the triangle's slot is blank
		// because check is not 3 here.
		Assert.True(find(new[] { "", "ring", "pipe", "", "rock" }[PlayerMovement.check]));
		Assert.Equal("night", find("background").GetComponent<Renderer>().material.mainTexture.name);
	}

	[Fact]
	public void background_scrolls_and_changes() {
		play();
		var material = find("background").GetComponent<Renderer>().material;
		Assert.Equal("sea", material.mainTexture.name);
		float offset = material.mainTextureOffset.x;
		fly(1);
		// Scroll speed 0.1 times 1 s of flying moves the offset by 0.1.
		Assert.Equal(offset + 0.1f, material.mainTextureOffset.x, 3);
	}

	// passes the first triangle with no kind current, then puts a hurdle ahead as switchhurdle would
	static GameObject hurdle(int kind) {
		var move = play().GetComponent<PlayerMovement>();
		// With no current kind, passing the first triangle chains no new hurdle.
		PlayerMovement.check = 0;
		fly(1.5f);
		var prefab = new[] { move.maincircle, move.mainpipe, move.maintriangle, move.mainrock }[kind - 1];
		// The copy goes to x 12, ahead of the player, at the prefab's own height.
		return (GameObject)Object.Instantiate(prefab, new Vector3(12, prefab.transform.position.y, 0), Quaternion.identity);
	}

	[Theory]
	[InlineData(1, "ring", 16)]
	[InlineData(2, "pipe", 16)]
	[InlineData(3, "triangle", 12)]
	[InlineData(4, "rock", 24)]
	public void hurdles_score_and_chain(int kind, string name, float ahead) {
		var first = hurdle(kind);
		PlayerMovement.check = kind;
		fly(4);
		// Two points: one for the first triangle and one for this copy.
		Assert.Equal(2, GameGUI.score);
		// The chained copy stands exactly ahead units past the first: 16 for ring and pipe, 12 for
		// triangle, 24 for rock.
		var next = Host.objects.Single(o => o.name == name && o.transform.position.x == 12 + ahead);
		if (kind == 3) {
			// above y 1 the lower box moves, else the upper one
			Assert.NotEqual(-21.5f, first.transform.FindChild("down").localPosition.y);
			Assert.NotEqual(0, next.transform.FindChild("up").localPosition.y + next.transform.FindChild("down").localPosition.y);
		}
		if (kind == 4) Assert.InRange(next.transform.FindChild("SmallRock").localPosition.y, -1f, 1f);
	}

	[Fact]
	public void about_half_the_rings_blink() {
		load(1);
		var prefab = find("player").GetComponent<PlayerMovement>().maincircle;
		// Forty rings, 5 apart from x 100, lie far ahead of the unmoving player, so none of them
		// is reached while they are watched.
		var big = Enumerable.Range(0, 40).Select(i => ((GameObject)Object.Instantiate(prefab, new Vector3(100 + 5 * i, 1, 0), Quaternion.identity)).transform.FindChild("big ring").gameObject).ToList();
		var seen = new bool[40, 2];
		// 110 frames, 2.2 s, recording whether each big ring was seen on and seen off.
		for (int t = 0; t < 110; t++) {
			run("wait 0.02");
			for (int i = 0; i < 40; i++) seen[i, big[i].activeSelf ? 1 : 0] = true;
		}
		// seen both on and off
		Assert.InRange(Enumerable.Range(0, 40).Count(i => seen[i, 0] && seen[i, 1]), 8, 32);
	}

	[Fact]
	public void hitting_a_hurdle_kills_and_game_over_follows_a_second_later() {
		play();
		die();
		Assert.False(find("player"));
		Assert.True(find("death particle"));
		// The game-over screen appears between 0.9 and 1.1 s after the player is gone.
		Assert.DoesNotContain("game over", run("wait 0.9"));
		Assert.StartsWith("gui: game over", run("wait 0.2"));
	}

	[Fact]
	public void live_score_then_game_over_saves_the_high_score_with_restart_and_menu() {
		play();
		fly(1.5f);
		// Passing the triangle makes the live score 1.
		Assert.Contains("\"1\"", run("release"));
		die();
		Assert.Contains("\"Score:1\"", run("wait 1.1"));
		Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
		// Restart on the game-over screen reloads level 1, then a tap starts a new run to die in.
		Assert.Contains("level loaded: 1", run("tap 400 200"));
		run("tap 400 300");
		die();
		run("wait 1.1");
		// Menu reloads level 0, and after the splash the saved 1 is shown.
		Assert.Contains("level loaded: 0", run("tap 400 320"));
		Assert.Contains("\"High Score:1\"", run("wait 2.1"));
	}

	[Fact]
	public void pause_freezes_time_until_resume_and_leads_to_menu_or_restart() {
		var player = play();
		// The pause button sits at the top right.
		run("tap 770 30");
		var p = player.transform.position;
		Assert.StartsWith("gui: paused", run("wait 1"));
		Assert.Equal(p, player.transform.position);
		run("tap 400 180");
		run("wait 0.1");
		Assert.NotEqual(p, player.transform.position);
		run("tap 770 30");
		Assert.Contains("level loaded: 1", run("tap 400 400"));
		// Host multiplies each frame by Time.timeScale, so a level loaded from pause needs it back
		// at 1 for time to run.
		Assert.Equal(1, Time.timeScale);
		run("tap 770 30");
		Assert.Contains("level loaded: 0", run("tap 400 290"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void switchhurdle_never_picks_the_same_kind_twice() {
		var move = play().GetComponent<PlayerMovement>();
		var switchhurdle = typeof(PlayerMovement).GetMethod("switchhurdle", BindingFlags.Instance | BindingFlags.NonPublic);
		for (int i = 0; i < 200; i++) {
			// 200 random picks, each in 1 to 4 and different from the one before.
			int last = PlayerMovement.check;
			switchhurdle.Invoke(move, null);
			Assert.InRange(PlayerMovement.check, 1, 4);
			Assert.NotEqual(last, PlayerMovement.check);
		}
	}

	[Theory]
	[InlineData(1, "ring")]
	[InlineData(2, "pipe")]
	[InlineData(3, "triangle")]
	[InlineData(4, "rock")]
	public void a_hurdle_scores_each_pass_but_chains_once_and_only_while_current(int kind, string name) {
		var first = hurdle(kind);
		// kind % 4 + 1 is another kind: 1 gives 2 and 4 gives 1, so the first pass scores without
		// this kind being current.
		PlayerMovement.check = kind % 4 + 1;
		fly(2);
		// back through the same gap, now with its kind current
		PlayerMovement.check = kind;
		// Moved back to x 10 at the gap's height, 2 units before the copy at 12.
		find("player").transform.position = new Vector3(10, first.transform.position.y, 0);
		fly(1);
		// One point for the triangle, then one for each of the two passes through the copy.
		Assert.Equal(3, GameGUI.score);
		Assert.DoesNotContain(Host.objects, o => o.name == name && o.transform.position.x > 12);
	}

	[Fact]
	public void a_pause_holds_pending_invokes_until_resume() {
		play();
		die();
		run("tap 770 30");
		Assert.DoesNotContain("game over", run("wait 3"));
		run("tap 400 180");
		Assert.StartsWith("gui: game over", run("wait 1.1"));
	}

	[Fact]
	public void game_over_keeps_a_higher_high_score() {
		play(high_score: 5);
		die();
		run("wait 1.1");
		// A run that scores below the saved 5 leaves it in place.
		Assert.Equal(5, PlayerPrefs.GetInt("HighScore"));
	}
}
