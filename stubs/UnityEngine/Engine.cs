/*
 * Stand-in for the Unity engine: values, physics and audio components, input, time, screen,
 * saved preferences, the application and the immediate-mode GUI.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine;

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 right => new Vector2(1, 0);
	public static Vector2 up => new Vector2(0, 1);
	public static Vector2 zero => new Vector2(0, 0);
	public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 down => new Vector3(0, -1, 0);
	public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
}

public struct Quaternion {
	public static Quaternion identity => new Quaternion();
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
}

public struct Color {
	public float r, g, b, a;
	public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
}

public class HideInInspector : Attribute {}
public class Texture2D : Object {}
public class AudioClip : Object {}

public class Material : Object {
	public Texture2D mainTexture;
	public Vector2 mainTextureOffset;
}

public class Renderer : Component {
	public Material material = new Material();
}

public class Rigidbody2D : Component {
	/// <summary>
	/// No gravity here: only the set velocity moves the body, whereas a Unity body also falls under
	/// gravity by default.
	/// </summary>
	public Vector2 velocity;
}

// a box around its object's position
public class Collider2D : Behaviour {
	/// <summary>
	/// Unity's Collider2D has no size; this box stands in for a BoxCollider2D's.
	/// </summary>
	public Vector2 size = new Vector2(1, 1);
	public bool isTrigger;
}

public class Collision2D {
	public Collider2D collider;
}

public class AudioSource : Behaviour {
	public AudioClip clip;
	public float volume = 1;
	public void Play() => Host.events.Add("plays " + clip.name + " at volume " + volume);
	public void PlayOneShot(AudioClip sound) => Host.events.Add("sound " + sound.name + " at volume " + volume);
}

public static class Random {
	static System.Random random = new System.Random();
	// leaves out max
	public static int Range(int min, int max) => random.Next(min, max);
	/// <summary>
	/// The float overload leaves out max here too, unlike Unity's, which can return max.
	/// </summary>
	public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Input {
	public static bool GetMouseButtonDown(int button) => button == 0 && Host.down;
	public static bool GetMouseButtonUp(int button) => button == 0 && Host.up;
}

public static class Time {
	public static float deltaTime, timeScale = 1;
}

public static class Screen {
	public static int width, height;
}

// kept in memory for the run
public static class PlayerPrefs {
	static Dictionary<string, int> prefs = new();
	public static bool HasKey(string key) => prefs.ContainsKey(key);
	public static int GetInt(string key) => prefs.GetValueOrDefault(key);
	public static void SetInt(string key, int value) => prefs[key] = value;
}

public static class Application {
	public static int loadedLevel;
	// the level is built at the end of the frame
	public static void LoadLevel(int level) => Host.pending = level;
	public static void OpenURL(string url) => Host.events.Add("url opened: " + url);
	public static void Quit() {
		Host.quit = true;
		Host.events.Add("quit");
	}
}

public class GUIStyleState {
	public Color textColor;
}

public class GUIStyle {
	public string name;
	public int fontSize;
	public GUIStyleState normal = new GUIStyleState();
}

public class GUISkin : Object {
	public GUIStyle[] customStyles;
}

// what OnGUI draws goes into the screen in words
public static class GUI {
	public static GUISkin skin;
	public static void DrawTexture(Rect position, Texture2D image) => Host.gui.Add(image.name);
	public static void Label(Rect position, string text, GUIStyle style) => Host.gui.Add('"' + text + '"');

	// true when this frame's press lies in it and no earlier button took it
	public static bool Button(Rect position, string text, GUIStyle style) {
		Host.gui.Add("button " + style.name);
		// This button fires on the press; Unity's fires when the press is released inside it.
		if (Host.taken || !Host.down || !position.Contains(Host.mouse)) return false;
		return Host.taken = true;
	}
}
