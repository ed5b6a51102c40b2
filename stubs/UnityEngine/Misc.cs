// Stand-in for the Unity engine (UnityEngine): Time, Application, Resources, PlayerPrefs, Debug, components, assets, attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
namespace UnityEngine;

/// <summary>
/// Fake Unity statics and components that keep their state in Host: scene loads, prefab and text
/// lookups, preferences in a JSON file, and console logging.
/// </summary>
public static class Time
{
	public static float deltaTime { get; internal set; }
	public static float unscaledDeltaTime { get; internal set; }
	public static float time { get; internal set; }
	public static float unscaledTime { get; internal set; }
	public static int frameCount { get; internal set; }
	public static float timeScale { get; set; } = 1;
}

public static class Application
{
	public static string loadedLevelName => Host.loaded;
	public static void LoadLevel(string name)
	{
		if (Known(name) && Host.InFrame) Host.load = name;
		else if (Host.scenes.ContainsKey(name)) Host.DoLoad(name);
	}
	public static void LoadLevelAdditive(string name)
	{
		if (Known(name)) Host.Build(Host.scenes[name]);
	}
	static bool Known(string name)
	{
		if (!Host.scenes.ContainsKey(name)) Debug.LogError("Scene '" + name + "' is not registered");
		return Host.scenes.ContainsKey(name);
	}
}

public static class Resources
{
	public static Object Load(string path) => Load<Object>(path);
	public static T Load<T>(string path) where T : Object
	{
		var a = Host.assets;
		if (typeof(T).IsAssignableFrom(typeof(GameObject)) && Host.prefabs.TryGetValue(path, out var f))
		{
			if (!a.ContainsKey(path)) Host.Build(() => a[path] = f(), true);
			return (T)a[path];
		}
		// In this stub any path gives a Sprite named by the path, whereas Unity returns null when
		// no such asset exists.
		if (typeof(T) == typeof(Sprite)) return (T)(a.TryGetValue("sprite:" + path, out var s) ? s : a["sprite:" + path] = new Sprite { name = path });
		foreach (var p in new[] { ".json", ".txt" }.Select(e => Path.Combine(AppContext.BaseDirectory, "Resources", path + e)))
			if (typeof(T).IsAssignableFrom(typeof(TextAsset)) && File.Exists(p)) return (T)(Object)new TextAsset(File.ReadAllText(p)) { name = Path.GetFileName(path) };
		return null;
	}
}

public static class PlayerPrefs
{
	static Dictionary<string, string> d;
	static string file;
	static CultureInfo I = CultureInfo.InvariantCulture;
	internal static Dictionary<string, string> Load(string path)
	{
		file = path ?? Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
		return d = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new();
	}
	static Dictionary<string, string> D => d ?? Load(null);
	static string Get(string key, char type) => D.TryGetValue(key, out var v) && v[0] == type ? v.Substring(1) : null;
	static void Set(string key, string v)
	{
		D[key] = v;
		// Each set writes the file at once here, while Unity writes preferences on Save or when
		// the application quits.
		Save();
	}
	public static int GetInt(string key) => GetInt(key, 0);
	public static int GetInt(string key, int defaultValue) => Get(key, 'i') is string s ? int.Parse(s, I) : defaultValue;
	public static float GetFloat(string key) => GetFloat(key, 0);
	public static float GetFloat(string key, float defaultValue) => Get(key, 'f') is string s ? float.Parse(s, I) : defaultValue;
	public static string GetString(string key) => GetString(key, "");
	public static string GetString(string key, string defaultValue) => Get(key, 's') ?? defaultValue;
	public static void SetInt(string key, int value) => Set(key, "i" + value.ToString(I));
	public static void SetFloat(string key, float value) => Set(key, "f" + value.ToString(I));
	public static void SetString(string key, string value) => Set(key, "s" + value);
	public static bool HasKey(string key) => D.ContainsKey(key);
	public static void Save()
	{
		var json = JsonSerializer.Serialize(D, new JsonSerializerOptions { WriteIndented = true });
		File.WriteAllText(file, json);
	}
}

public static class Debug
{
	public static void Log(object message) => Console.WriteLine(message ?? "Null");
	/// <summary>
	/// Errors go to the console exactly like Log here, unlike Unity, which logs them at error
	/// level.
	/// </summary>
	public static void LogError(object message) => Log(message);
	/// <summary>
	/// Draws nothing here; Unity draws the ray in the Scene view.
	/// </summary>
	public static void DrawRay(Vector3 start, Vector3 dir, Color color = default) { }
}

public class Renderer : Component
{
	internal Material mat;
	public bool enabled { get; set; } = true;
	public Material material { get => mat ??= new Material(); set => mat = value; }
}

public class MeshRenderer : Renderer { }

public class Material : Object
{
	Dictionary<string, Color> cs = new();
	Dictionary<string, Vector2> os = new();
	public Material() { }
	public Material(Material source)
	{
		name = source.name;
		cs = new Dictionary<string, Color>(source.cs);
		os = new Dictionary<string, Vector2>(source.os);
	}
	internal override Object Dup() => new Material(this);
	public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
	public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
	public void SetColor(string name, Color value) => cs[name] = value;
	public Color GetColor(string name) => cs.TryGetValue(name, out var c) ? c : Color.white;
	public void SetTextureOffset(string name, Vector2 value) => os[name] = value;
	public Vector2 GetTextureOffset(string name) => os.GetValueOrDefault(name);
}

public sealed class Camera : Behaviour
{
	public static Camera main => Host.Scene<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
}

public sealed class Rigidbody : Component
{
	public Vector3 velocity { get; set; }
	public Vector3 angularVelocity { get; set; }
}

public class Collider : Component
{
	public bool enabled { get; set; } = true;
	public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
}

public class BoxCollider : Collider
{
	public Vector3 center { get; set; }
	public Vector3 size { get; set; } = Vector3.one;
	public override Bounds bounds => new Bounds(transform.position + center, size);
}

public sealed class Sprite : Object { }

public class TextAsset : Object
{
	public TextAsset(string text) { this.text = text; }
	public string text { get; }
}

public sealed class ContextMenu : Attribute
{
	public ContextMenu(string itemName) { }
}

public sealed class SerializeField : Attribute { }
