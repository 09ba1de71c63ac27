/*
 * The start: plays the host's part that Unity would. It registers the two levels as the scenes and
 * the inspector would set them up (blank placeholder art), loads level 0 and reads typed commands:
 * wait S, tap X Y, hold, release. After each it prints the screen in words.
 */
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Seconds per simulated frame, so wait 1 runs round(1 / 0.02) = 50 frames; Host.frame scales
	/// each by Time.timeScale.
	/// </summary>
	const float dt = 0.02f;
	// style 12 is not used
	static GUISkin skin = new GUISkin { customStyles = "text play quit games rate menu restart yes no pause resume menu unused music_on music_off"
		.Split(' ').Select(n => new GUIStyle { name = n }).ToArray() };

	/// <summary>
	/// A blank asset that carries only its name, which is what the screen text prints for textures
	/// and sounds.
	/// </summary>
	static T art<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

	/// <summary>
	/// The parent is set before localPosition, so x and y are measured from the parent's position.
	/// </summary>
	static GameObject make(string name, float x, float y, Transform parent = null) {
		var o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	// a Hurdle, or a trigger
	static GameObject box(string name, float y, float height, Transform parent, bool trigger = false) {
		// Only solid boxes get the Hurdle tag; a trigger box is half a unit wide instead of one.
		var o = make(name, 0, y, parent);
		if (!trigger) o.tag = "Hurdle";
		var c = o.AddComponent<Collider2D>();
		c.size = new Vector2(trigger ? 0.5f : 1, height);
		c.isTrigger = trigger;
		return o;
	}

	// a parent, its scoring trigger in the gap, boxes above and below that reach past the play area
	static GameObject hurdle<T>(string name, float y, string top, string bottom) where T : MonoBehaviour, new() {
		// The gap box is 3 high at the root, and each solid box is 40 high and centred 21.5 away,
		// so the solid boxes span 1.5 to 41.5 above and below the root and meet the gap's edges
		// exactly.
		var root = make(name, 0, y);
		box("gap", 0, 3, root.transform, true).AddComponent<T>();
		box(top, 21.5f, 40, root.transform);
		box(bottom, -21.5f, 40, root.transform);
		return root;
	}

	public static void register() {
		Screen.width = 800;
		Screen.height = 480;
		Host.levels[0] = () => {
			var menu = make("menu", 0, 0).AddComponent<Mainmenu>();
			menu.gameObject.AddComponent<AudioSource>().clip = art<AudioClip>("menu music");
			menu.background = art<Texture2D>("background");
			menu.splash = art<Texture2D>("splash");
			menu.music_on = art<Texture2D>("music on");
			menu.music_off = art<Texture2D>("music off");
			menu.button_click = art<AudioClip>("click");
			menu.myskin = skin;
		};
		Host.levels[1] = () => {
			var player = make("player", -6, 1);
			player.tag = "Player";
			player.AddComponent<Rigidbody2D>();
			player.AddComponent<Collider2D>().size = new Vector2(0.8f, 0.8f);
			var trail = make("trail", 0, 0, player.transform);
			trail.SetActive(false);

			var camera = make("camera", -2, 1);
			var follow = camera.AddComponent<CameraFollow>();
			follow.target = player.transform;
			// Following, scrolling and steering start disabled; the tests expect all three enabled
			// once the player has passed the start trigger.
			follow.enabled = false;
			var gui = camera.AddComponent<GameGUI>();
			gui.gameover_bg = art<Texture2D>("game over");
			gui.gamepaused_bg = art<Texture2D>("paused");
			gui.myskin = skin;
			camera.AddComponent<AudioSource>().clip = art<AudioClip>("music");
			var background = make("background", 0, 0, camera.transform);
			var repeat = background.AddComponent<BackgroundRepeat>();
			repeat.enabled = false;
			repeat.speed = 0.1f;
			repeat.textures = new[] { "sky", "sea", "night" }.Select(art<Texture2D>).ToArray();
			background.AddComponent<Renderer>().material.mainTexture = repeat.textures[0];

			// The trigger is 40 high, so the player meets it at any height: the player's 0.8 width
			// and the trigger's 0.5 overlap once |x + 3| * 2 < 1.3, that is from x -3.65.
			var startup = box("start trigger", 0, 40, make("start", -3, 0).transform, true).AddComponent<Startup>();
			startup.player = player;
			startup.camera_obj = camera;
			startup.particle_obj = trail;

			var ring = hurdle<Circle>("ring", 1, "top", "bottom");
			// The gap's script points at its own hurdle root; Instantiate redirects that reference
			// to each copy's root.
			ring.GetComponentInChildren<Circle>().circle_object = ring;
			var big = box("big ring", 1.25f, 0.5f, ring.transform);
			big.SetActive(false);
			ring.AddComponent<Circleonoff>().big_cricle = big;
			var pipe = hurdle<pipes>("pipe", 1, "top", "bottom");
			pipe.GetComponentInChildren<pipes>().pipe_object = pipe;
			var triangle = hurdle<Triangle>("triangle", 2, "up", "down");
			triangle.transform.FindChild("up").gameObject.AddComponent<Rigidbody2D>();
			triangle.transform.FindChild("down").gameObject.AddComponent<Rigidbody2D>();
			// the lower rock hangs from SmallRock, whose height Rocks sets
			var rock = hurdle<Rocks>("rock", 1, "top", "bottom");
			rock.GetComponentInChildren<Rocks>().rock_object = rock;
			// The stub's parent setter keeps localPosition, so the bottom box sits 21.5 below
			// SmallRock, which is 0.5 below the rock root: at rock y 1 the box's centre is at -21.
			rock.transform.FindChild("bottom").parent = make("SmallRock", 0, -0.5f, rock.transform).transform;

			var move = player.AddComponent<PlayerMovement>();
			move.enabled = false;
			move.speed = 3;
			// Host.prefab takes these hurdles out of the scene, so they neither update nor collide
			// until copied with Instantiate.
			move.maincircle = Host.prefab(ring);
			move.mainpipe = Host.prefab(pipe);
			move.maintriangle = move.triangle_obj = Host.prefab(triangle);
			move.mainrock = Host.prefab(rock);
			move.camera_obj = camera;
			move.particle_obj = Host.prefab(make("death particle", 0, 0));
		};
	}

	// one command, then the screen in words
	public static string run(string command) {
		// Blank input leaves no words, so w[0] throws and the help text is returned.
		var w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		try {
			switch (w[0]) {
				case "wait": frames = (int)Math.Round(float.Parse(w[1]) / dt); break;
				// Press and release land in the same frame, so the down and up flags both hold for
				// that one frame.
				case "tap": Host.press(float.Parse(w[1]), float.Parse(w[2])); Host.release(); break;
				case "hold": Host.press(-1, -1); break;	// away from any button
				case "release": Host.release(); break;
				default: throw new FormatException();
			}
		} catch (Exception e) when (e is FormatException or IndexOutOfRangeException) {
			return "commands: wait S, tap X Y, hold, release";
		}
		// Every command but wait advances exactly one frame.
		for (; frames > 0; frames--) Host.frame(dt);
		return Host.screen();
	}

	public static void Main() {
		register();
		Application.LoadLevel(0);
		Host.frame(dt);
		Console.WriteLine(Host.screen());
		// Reading stops at end of input or once Application.Quit has set Host.quit.
		for (string line; !Host.quit && (line = Console.ReadLine()) != null;) Console.WriteLine(run(line));
	}
}
