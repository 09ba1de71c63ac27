/*
 * Stand-in for the Unity engine: objects, components and the scene's hierarchy.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
	public virtual string name { get; set; }
	internal bool destroyed;

	// false once destroyed, as in Unity
	public static implicit operator bool(Object o) => o != null && !o.destroyed;

	// copies the object with its children and components; references inside the copy point at the copies
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		var map = new Dictionary<Object, Object>();
		// Only a GameObject can be copied here; Unity also takes a component and returns its copy.
		var copy = clone((GameObject)original, map);
		foreach (var c in map.Values.OfType<Component>())
			for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(c) is Object v && map.TryGetValue(v, out var n)) f.SetValue(c, n);
		copy.transform.position = position;
		return copy;
	}

	static GameObject clone(GameObject o, Dictionary<Object, Object> map) {
		var copy = (GameObject)o.MemberwiseClone();
		map[o] = copy;
		copy.components = o.components.Select(c => {
			var n = (Component)c.MemberwiseClone();
			n.gameObject = copy;
			return (Component)(map[c] = n);
		}).ToList();
		copy.transform = (Transform)map[o.transform];
		copy.transform.children = o.transform.children.Select(t => clone(t.gameObject, map).transform).ToList();
		Host.objects.Add(copy);
		return copy;
	}

	public static void Destroy(Object o, float delay = 0) => Host.destroys.Add(((GameObject)o, Host.time + delay));
}

public class GameObject : Object {
	public string tag = "Untagged";
	public bool activeSelf = true;
	public Transform transform;
	internal List<Component> components = new();

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Host.objects.Add(this);
	}

	public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	public void SetActive(bool value) => activeSelf = value;

	public T AddComponent<T>() where T : Component, new() {
		var c = new T { gameObject = this };
		components.Add(c);
		return c;
	}

	public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
	/// <summary>
	/// Inactive children are searched too, unlike Unity's default, which skips inactive objects.
	/// </summary>
	public T GetComponentInChildren<T>() where T : Component =>
		GetComponent<T>() ?? transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
	/// <summary>
	/// A tag that is not defined gives null here, unlike Unity, which throws.
	/// </summary>
	public static GameObject FindGameObjectWithTag(string tag) => Host.objects.Find(o => o.tag == tag && o.activeInHierarchy);
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag { get => gameObject.tag; set => gameObject.tag = value; }
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public AudioSource audio => GetComponent<AudioSource>();
	public Renderer renderer => GetComponent<Renderer>();
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool started;

	public void Invoke(string method, float delay) => Host.invokes.Add((this, method, Host.time + delay, -1));
	public void InvokeRepeating(string method, float delay, float rate) => Host.invokes.Add((this, method, Host.time + delay, rate));
	public static void print(object message) => Host.events.Add("print: " + message);
}

public class Transform : Component {
	public Vector3 localPosition;
	Transform parent_transform;
	internal List<Transform> children = new();

	public Transform parent {
		get => parent_transform;
		// Reparenting keeps localPosition, so the world position shifts with the new parent;
		// Unity's parent setter keeps the world position.
		set {
			parent_transform?.children.Remove(this);
			parent_transform = value;
			value?.children.Add(this);
		}
	}

	public Vector3 position {
		get => parent_transform == null ? localPosition : parent_transform.position + localPosition;
		set => localPosition = parent_transform == null ? value : value - parent_transform.position;
	}

	public void Translate(Vector3 move) => localPosition = localPosition + move;
	public Transform FindChild(string name) => children.Find(t => t.name == name);
	public List<Transform>.Enumerator GetEnumerator() => children.GetEnumerator();
}
