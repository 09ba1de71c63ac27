/*
 * Stand-in for the Unity engine: the host's part. It runs frames (Start, physics, Update, Invoke,
 * OnGUI, Destroy), builds the levels that the start registers, takes mouse presses and tells the
 * screen in words. Unity calls the scripts' methods by name, so this does too, by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Host {
	public static Dictionary<int, Action> levels = new();
	public static List<GameObject> objects = new();	// the scene
	public static bool quit;
	internal static float time;	// scaled
	internal static bool down, up, taken;
	internal static Vector2 mouse;
	internal static int? pending;
	internal static List<string> gui = new(), events = new();
	internal static List<(MonoBehaviour behaviour, string method, float due, float rate)> invokes = new();
	internal static List<(GameObject target, float due)> destroys = new();
	static HashSet<(Collider2D, Collider2D)> touching = new();

	// takes a prefab out of the scene: it runs once instantiated
	public static GameObject prefab(GameObject o) {
		objects.Remove(o);
		foreach (var t in o.transform.children) prefab(t.gameObject);
		return o;
	}

	public static void press(float x, float y) {
		down = true;
		mouse = new Vector2(x, y);
	}

	public static void release() => up = true;

	public static void frame(float dt) {
		Time.deltaTime = dt * Time.timeScale;
		time += Time.deltaTime;
		run(null);
		physics();
		run("Update");
		foreach (var i in invokes.ToList()) {
			if (i.due > time && i.behaviour) continue;
			invokes.Remove(i);
			if (!i.behaviour) continue;
			if (i.rate >= 0) invokes.Add((i.behaviour, i.method, i.due + i.rate, i.rate));
			call(i.behaviour, i.method);
		}
		gui.Clear();
		taken = false;
		run("OnGUI");
		foreach (var d in destroys.ToList())
			if (d.due <= time) {
				destroys.Remove(d);
				kill(d.target);
			}
		down = up = false;
		if (pending is int level) {
			pending = null;
			foreach (var o in objects.ToList()) kill(o);
			Application.loadedLevel = level;
			events.Add("level loaded: " + level);
			levels[level]();
		}
	}

	// Start once before a behaviour's first Update, then the method
	static void run(string method) {
		foreach (var b in live<MonoBehaviour>())
			if (b.enabled) {
				if (!b.started) {
					b.started = true;
					call(b, "Start");
				}
				if (method != null) call(b, method);
			}
	}

	static List<T> live<T>() where T : Component =>
		objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

	static void call(object target, string method, params object[] args) =>
		target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);

	// each body moves, then box overlaps where one side has a body tell both objects' scripts
	static void physics() {
		var bodies = live<Rigidbody2D>();
		foreach (var r in bodies)
			r.transform.position += new Vector3(r.velocity.x, r.velocity.y, 0) * Time.deltaTime;
		var moving = bodies.Select(r => r.gameObject).ToHashSet();
		var colliders = live<Collider2D>();
		var now = new HashSet<(Collider2D, Collider2D)>();
		for (int i = 0; i < colliders.Count; i++)
			for (int j = i + 1; j < colliders.Count; j++) {
				Collider2D a = colliders[i], b = colliders[j];
				Vector3 p = a.transform.position, q = b.transform.position;
				if (!(moving.Contains(a.gameObject) || moving.Contains(b.gameObject))
					|| Math.Abs(p.x - q.x) * 2 >= a.size.x + b.size.x || Math.Abs(p.y - q.y) * 2 >= a.size.y + b.size.y) continue;
				now.Add((a, b));
				if (touching.Contains((a, b))) continue;
				if (a.isTrigger || b.isTrigger) {
					send(a, "OnTriggerEnter2D", b);
					send(b, "OnTriggerEnter2D", a);
				} else {
					send(a, "OnCollisionEnter2D", new Collision2D { collider = b });
					send(b, "OnCollisionEnter2D", new Collision2D { collider = a });
				}
			}
		foreach (var (a, b) in touching)
			if (!now.Contains((a, b)) && a && b && (a.isTrigger || b.isTrigger)) {
				send(a, "OnTriggerExit2D", b);
				send(b, "OnTriggerExit2D", a);
			}
		touching = now;
	}

	static void send(Component to, string method, object arg) {
		foreach (var b in to.gameObject.components.OfType<MonoBehaviour>().ToList()) call(b, method, arg);
	}

	static void kill(GameObject o) {
		if (!o) return;
		o.destroyed = true;
		objects.Remove(o);
		foreach (var c in o.components) c.destroyed = true;
		foreach (var t in o.transform.children) kill(t.gameObject);
	}

	// what OnGUI drew, the active objects and what happened since the last call
	public static string screen() {
		var s = "gui: " + string.Join(", ", gui) + "\nobjects: " + string.Join(", ", objects.Where(o => o.activeInHierarchy).Select(o => {
			var p = o.transform.position;
			var r = o.GetComponent<Renderer>();
			return $"{o.name} ({p.x:0.##}, {p.y:0.##})" + (r ? $" {r.material.mainTexture.name} +{r.material.mainTextureOffset.x:0.##}" : "");
		})) + string.Concat(events.Select(e => "\n* " + e));
		events.Clear();
		return s;
	}
}
