// Stand-in for the Unity engine (UnityEngine): GameObject (components, activation, lookups, SendMessage).
using System;
using System.Collections.Generic;
using System.Linq;
namespace UnityEngine;

public sealed class GameObject : Object
{
	internal List<Component> comps = new();
	internal bool active = true, prefab, keep;
	public string tag { get; set; } = "Untagged";
	public Transform transform { get; private set; }

	public GameObject(string name = "New Game Object", params Type[] components)
	{
		this.name = name;
		prefab = Host.pd > 0;
		Host.objs.Add(this);
		var tt = components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform);
		transform = (Transform)AddComponent(tt);
		foreach (var t in components.Where(t => t != tt)) AddComponent(t);
	}

	public bool activeSelf => active;
	public bool activeInHierarchy => active && (transform.p is null || transform.p.gameObject.activeInHierarchy);
	public void SetActive(bool value) { active = value; Host.SyncTree(this); }
	public bool CompareTag(string tag) => this.tag == tag;

	public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
	public Component GetComponent(Type type) => comps.Find(type.IsInstanceOfType);
	public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
	public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
	public T[] GetComponentsInChildren<T>(bool includeInactive = false) => All(includeInactive).SelectMany(g => g.comps.OfType<T>()).ToArray();
	IEnumerable<GameObject> All(bool inactive) => inactive || activeInHierarchy ? transform.ch.SelectMany(t => t.gameObject.All(inactive)).Prepend(this) : new GameObject[0];
	/// <summary>
	/// This walks through inactive objects too, where Unity by default returns only components on
	/// active ones.
	/// </summary>
	public T GetComponentInParent<T>()
	{
		for (var t = transform; t is object; t = t.p)
			foreach (var c in t.gameObject.comps.OfType<T>()) return c;
		return default;
	}

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
	public Component AddComponent(Type type)
	{
		var n = (Component)Activator.CreateInstance(type, true);
		n.go = this;
		comps.Add(n);
		if (n is Behaviour b)
		{
			Host.bs.Add(b);
			Host.Sync(b);
		}
		return n;
	}

	public static GameObject Find(string name) => Host.Scene<GameObject>().FirstOrDefault(g => g.name == name);
	public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Scene<GameObject>().Where(g => g.tag == tag).ToArray();
	/// <summary>
	/// Unlike Unity, which sends no message to an inactive object, this calls the method on every
	/// component whether or not the object is active.
	/// </summary>
	public void SendMessage(string methodName, object value = null)
	{
		bool hit = false;
		foreach (var c in comps.ToArray()) hit |= Host.Call(c, methodName, value, 1) || Host.Call(c, methodName);
		if (!hit) Debug.LogError("SendMessage " + methodName + " has no receiver!");
	}
}
