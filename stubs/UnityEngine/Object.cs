// Stand-in for the Unity engine (UnityEngine): Object (Unity null semantics), Component, Behaviour, MonoBehaviour, coroutines.
using System;
using System.Collections;
using System.Linq;
namespace UnityEngine;

/// <summary>
/// Fake UnityEngine.Object with Unity's null rules: a destroyed object compares equal to null and
/// is false as a bool. Instantiation, destruction, invokes and coroutines are handed to Host.
/// </summary>
public class Object
{
	internal bool dead;
	string nm;
	public virtual string name { get => nm; set => nm = value; }
	public static bool operator ==(Object a, Object b) => a is null || a.dead ? b is null || b.dead : ReferenceEquals(a, b);
	public static bool operator !=(Object a, Object b) => !(a == b);
	public static implicit operator bool(Object o) => !(o is null) && !o.dead;
	public override bool Equals(object o) => ReferenceEquals(this, o) || o is null && dead;
	public override int GetHashCode() => base.GetHashCode();
	public override string ToString() => name + " (" + GetType() + ")";
	internal virtual Object Dup() => (Object)MemberwiseClone();

	public static T Instantiate<T>(T original) where T : Object => (T)Host.Clone(original, null, false, default, default);
	public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Host.Clone(original, null, true, position, rotation);
	public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Host.Clone(original, parent, false, default, default);
	public static void Destroy(Object obj, float t = 0) { if (obj) Host.dq.Add((obj, Time.time + t)); }
	public static void DontDestroyOnLoad(Object target) => (target as GameObject ?? ((Component)target).gameObject).transform.root.gameObject.keep = true;
	public static T FindObjectOfType<T>() where T : Object => Host.Scene<T>().FirstOrDefault();
	public static T[] FindObjectsOfType<T>() where T : Object => Host.Scene<T>().ToArray();
}

public class Component : Object
{
	internal GameObject go;
	public GameObject gameObject => go;
	public Transform transform => dead ? throw new MissingReferenceException(GetType().Name + " has been destroyed") : go.transform;
	public override string name { get => go.name; set => go.name = value; }
	public string tag { get => go.tag; set => go.tag = value; }
	public bool CompareTag(string tag) => go.tag == tag;
	public T GetComponent<T>() => go.GetComponent<T>();
	public T[] GetComponents<T>() => go.GetComponents<T>();
	public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
	public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
	public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
	public void SendMessage(string methodName, object value = null) => go.SendMessage(methodName, value);
}

public class Behaviour : Component
{
	bool en = true;
	[NonSerialized] internal bool awoken, started, isOn, queued, dying;
	public bool enabled { get => en; set { if (en != value) { en = value; Host.Sync(this); } } }
}

public class MonoBehaviour : Behaviour
{
	public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
	public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.invs.Add(new Host.Inv { b = this, n = methodName, at = Time.time + time, r = repeatRate });
	public void CancelInvoke() => Host.invs.RemoveAll(i => i.b == (object)this);
	public Coroutine StartCoroutine(IEnumerator routine)
	{
		var c = new Coroutine { b = this, e = routine };
		Host.cos.Add(c);
		return Host.Step(c);
	}
	public static void print(object message) => Debug.Log(message);
}

public sealed class Coroutine
{
	internal MonoBehaviour b;
	internal IEnumerator e;
	internal Coroutine w;
	internal float until;
	internal int f;
	internal bool done;
}

public sealed class WaitForSeconds
{
	internal float s;
	public WaitForSeconds(float seconds) { s = seconds; }
}

public sealed class WaitForFixedUpdate { }

public class MissingReferenceException : System.Exception
{
	public MissingReferenceException(string message) : base(message) { }
}
