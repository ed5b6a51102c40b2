// Stand-in for the Unity engine (UnityEngine): the host's side (frame loop, messages, scenes, prefabs, Instantiate, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
namespace UnityEngine;

public static class Host
{
	internal class Inv { public MonoBehaviour b; public string n; public float at, r; }
	internal static List<GameObject> objs = new();
	internal static List<Behaviour> bs = new(), pend = new();
	internal static List<Coroutine> cos = new();
	internal static List<Inv> invs = new();
	internal static List<(Object o, float t)> dq = new();
	internal static Dictionary<string, Action> scenes = new();
	internal static Dictionary<string, Func<GameObject>> prefabs = new();
	internal static Dictionary<string, Object> assets = new();
	static Dictionary<(Type, string, int), MethodInfo> ms = new();
	const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
	internal static int hold, pd;
	internal static string load, loaded = "";
	public static float frameTime = 1 / 30f;
	internal static bool InFrame;

	public static void Reset(string prefsPath)
	{
		objs.SelectMany(g => g.comps.Append<Object>(g)).ToList().ForEach(o => o.dead = true);
		foreach (IList l in new IList[] { objs, bs, pend, cos, invs, dq }) l.Clear();
		foreach (IDictionary l in new IDictionary[] { scenes, prefabs, assets }) l.Clear();
		hold = pd = 0;
		load = null;
		loaded = "";
		frameTime = 1 / 30f;
		InFrame = false;
		Time.time = Time.unscaledTime = Time.deltaTime = Time.unscaledDeltaTime = Time.frameCount = 0;
		Time.timeScale = 1;
		PlayerPrefs.Load(prefsPath);
	}
	public static void RegisterScene(string name, Action build) => scenes[name] = build;
	public static void RegisterPrefab(string path, Func<GameObject> build) => prefabs[path] = build;
	public static void Run(float seconds)
	{
		for (int n = (int)Math.Ceiling(seconds / frameTime - 1e-3); n > 0; n--) Frame();
	}

	public static void Frame()
	{
		InFrame = true;
		Time.frameCount++;
		Time.unscaledDeltaTime = frameTime;
		Time.time += Time.deltaTime = frameTime * Time.timeScale;
		Time.unscaledTime += frameTime;
		var s = bs.Where(b => b.isOn).ToArray();
		foreach (var b in s)
			if (b.isOn && !b.started)
			{
				b.started = true;
				Call(b, "Start");
			}
		// FixedUpdate runs exactly once per frame, just before Update, while Unity runs it on its
		// own fixed timestep, zero or several times in a frame.
		Each(s, "FixedUpdate");
		Each(s, "Update");
		foreach (var c in cos.ToArray())
			if (!c.done && c.f != Time.frameCount && (c.w == null || c.w.done) && Time.time >= c.until - 1e-4f) Step(c);
		cos.RemoveAll(c => c.done);
		foreach (var i in invs.ToArray())
			while (invs.Contains(i) && i.at <= Time.time + 1e-4f)
			{
				i.at += i.r;
				if (i.r <= 0) invs.Remove(i);
				if (!Call(i.b, i.n) && invs.Remove(i)) Debug.LogError("Invoke: no method " + i.n);
			}
		Each(s, "LateUpdate");
		foreach (var d in dq.ToArray().Where(d => d.t <= Time.time))
		{
			dq.Remove(d);
			Kill(d.o);
		}
		InFrame = false;
		var n = load;
		load = null;
		if (n != null) DoLoad(n);
	}
	static void Each(Behaviour[] s, string m)
	{
		foreach (var b in s)
			if (b.isOn && b.started) Call(b, m);
	}

	internal static IEnumerable<T> Scene<T>() => objs.Where(g => !g.prefab && !g.dead && g.activeInHierarchy).SelectMany(g => g.comps.Append<Object>(g).OfType<T>()).ToList();

	internal static bool Call(object o, string n, object a = null, int p = 0)
	{
		var t = o.GetType();
		if (!ms.TryGetValue((t, n, p), out var m))
			for (var u = t; m == null && u != null; u = u.BaseType)
				m = u.GetMethods(All).FirstOrDefault(x => x.Name == n && x.GetParameters().Length == p);
		if ((ms[(t, n, p)] = m) == null) return false;
		try
		{
			if (m.Invoke(o, p == 0 ? null : new[] { a }) is IEnumerator e && o is MonoBehaviour b) b.StartCoroutine(e);
		}
		catch (Exception e)
		{
			Debug.LogError((e as TargetInvocationException)?.InnerException ?? e);
		}
		return true;
	}

	// Awake, OnEnable and OnDisable as the object's state asks; held back while a scene, prefab or copy is built.
	internal static void Sync(Behaviour b)
	{
		if (b.dead || b.dying) return;
		if (hold > 0)
		{
			if (!b.queued) pend.Add(b);
			b.queued = true;
			return;
		}
		var g = b.gameObject;
		if (g.prefab) return;
		if (!b.awoken && g.activeInHierarchy)
		{
			b.awoken = true;
			Call(b, "Awake");
		}
		bool on = !b.dying && g.activeInHierarchy && b.enabled;
		if (on == b.isOn) return;
		b.isOn = on;
		Call(b, on ? "OnEnable" : "OnDisable");
		if (!g.activeInHierarchy) Stop(b);
	}
	internal static void SyncTree(GameObject g)
	{
		foreach (var b in g.comps.OfType<Behaviour>().ToArray()) Sync(b);
		foreach (var t in g.transform.ch.ToArray()) SyncTree(t.gameObject);
	}
	internal static void Build(Action a, bool prefab = false)
	{
		int k = prefab ? 1 : 0;
		hold++;
		pd += k;
		try { a(); }
		finally { hold--; pd -= k; }
		while (hold == 0 && pend.Count > 0)
		{
			var b = pend[0];
			pend.RemoveAt(0);
			b.queued = false;
			Sync(b);
		}
	}

	internal static Coroutine Step(Coroutine c)
	{
		c.f = Time.frameCount;
		c.w = null;
		c.until = 0;
		try
		{
			if (!(c.done = !c.e.MoveNext()))
				if (c.e.Current is WaitForSeconds s) c.until = Time.time + s.s;
				else c.w = c.e.Current as Coroutine ?? (c.e.Current is IEnumerator i ? c.b.StartCoroutine(i) : null);
		}
		catch (Exception x)
		{
			Debug.LogError(x);
			c.done = true;
		}
		return c;
	}
	internal static void Stop(Behaviour b) => cos.FindAll(c => c.b == (object)b).ForEach(c => c.done = true);

	internal static void Kill(Object o)
	{
		// A Transform is silently left alone here, where Unity refuses to destroy one and logs an
		// error.
		if (o.dead || o is Transform) return;
		var gs = o is GameObject g ? g.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList() : new List<GameObject>();
		var cs = o is Component k ? new List<Component> { k } : gs.SelectMany(x => x.comps).ToList();
		var bb = cs.OfType<Behaviour>().ToList();
		bb.ForEach(b => b.dying = true);
		foreach (var b in bb.Where(b => b.isOn).ToList())
		{
			b.isOn = false;
			Call(b, "OnDisable");
		}
		bb.Where(b => b.awoken).ToList().ForEach(b => Call(b, "OnDestroy"));
		bb.ForEach(Stop);
		cs.ForEach(c => c.dead = true);
		gs.ForEach(x => x.dead = true);
		if (o is GameObject r) r.transform.p?.ch.Remove(r.transform);
		if (o is Component c1) c1.go.comps.Remove(c1);
		o.dead = true;
		objs.RemoveAll(x => x.dead);
		bs.RemoveAll(x => x.dead);
		invs.RemoveAll(i => i.b.dead);
	}
	internal static void DoLoad(string n)
	{
		foreach (var g in objs.ToArray())
			if (!g.prefab && !g.keep && g.transform.p is null) Kill(g);
		loaded = n;
		Build(scenes[n]);
	}

	// Instantiate: copies the hierarchy, re-points references into it, then runs the copy's Awake/OnEnable.
	internal static Object Clone(Object o, Transform parent, bool at, Vector3 pos, Quaternion rot)
	{
		var g = o as GameObject ?? (o as Component)?.gameObject;
		var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
		if (g is null) return Named(o.Dup(), o.name);
		Build(() =>
		{
			var t = Copy(g, map).transform;
			// Every field the component types declare, private ones included, is copied unless
			// marked NonSerialized, with references into the copied hierarchy re-pointed; Unity
			// copies only serialized fields, so private fields without SerializeField start at
			// their defaults there.
			foreach (var kv in map)
				for (var y = kv.Key.GetType(); kv.Key is Component && y != typeof(Component); y = y.BaseType)
					foreach (var f in y.GetFields(All).Where(f => !f.IsDefined(typeof(NonSerializedAttribute))))
						f.SetValue(kv.Value, Map(f.GetValue(kv.Key), map, true));
			foreach (var r in map.Values.OfType<Renderer>().Where(r => r.mat is object)) r.mat = new Material(r.mat);
			Named(t, g.name);
			if (parent is object) t.SetParent(parent, false);
			if (at || parent is null)
			{
				t.position = at ? pos : g.transform.position;
				t.rotation = at ? rot : g.transform.rotation;
			}
		});
		return (Object)map[o];
	}
	static Object Named(Object o, string n)
	{
		o.name = n + "(Clone)";
		return o;
	}
	static GameObject Copy(GameObject g, Dictionary<object, object> map)
	{
		var n = new GameObject(g.name, g.transform.GetType()) { tag = g.tag, active = g.active };
		map[g] = n;
		map[g.transform] = n.transform;
		foreach (var c in g.comps.Where(c => !(c is Transform))) map[c] = n.AddComponent(c.GetType());
		foreach (var t in g.transform.ch) Copy(t.gameObject, map).transform.SetParent(n.transform, false);
		return n;
	}
	static object Map(object v, Dictionary<object, object> map, bool deep)
	{
		if (v is null) return null;
		if (map.TryGetValue(v, out var m)) return m;
		if (deep && v is UnityEvent e)
		{
			var n = (UnityEvent)Activator.CreateInstance(v.GetType());
			foreach (var d in e.calls)
				n.calls.Add(d.Target is object && map.TryGetValue(d.Target, out var x) ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), x, d.Method) : d);
			return n;
		}
		// Lists and arrays get new containers but their elements are only re-pointed, not copied,
		// unlike Unity, which also copies elements of serializable classes.
		if (deep && v is IList && (v is Array || v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>)))
		{
			var n = v is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(v.GetType(), v);
			for (int i = 0; i < n.Count; i++) n[i] = Map(n[i], map, false);
			return n;
		}
		return v;
	}
}
