// Replacement for the Game Data Editor runtime.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor;

public static class GDEDataManager
{
	public static Dictionary<string, object> DataDictionary = new();

	public static void Init(string dataFileName) =>
		DataDictionary = (Dictionary<string, object>)Conv(JsonDocument.Parse(Resources.Load<TextAsset>(dataFileName).text).RootElement);

	static object Conv(JsonElement e) => e.ValueKind switch
	{
		JsonValueKind.Object => e.EnumerateObject().ToDictionary(p => p.Name, p => Conv(p.Value)),
		JsonValueKind.Array => e.EnumerateArray().Select(Conv).ToList(),
		JsonValueKind.String => e.GetString(),
		JsonValueKind.Number => e.TryGetInt32(out int i) ? (object)i : e.GetSingle(),
		JsonValueKind.True or JsonValueKind.False => e.GetBoolean(),
		_ => null
	};

	static object D(string k, string f) => ((Dictionary<string, object>)DataDictionary[k]).GetValueOrDefault(f);
	static T G<T>(string k, string f, Func<string, T> saved, Func<object, T> def) => PlayerPrefs.HasKey(k + "_" + f) ? saved(k + "_" + f) : def(D(k, f));

	public static List<string> GetAllKeysBySchema(string schema) => DataDictionary.Keys.Where(i => Equals(D(i, "_gdeSchema"), schema)).ToList();
	public static int GetInt(string k, string f) => G(k, f, s => PlayerPrefs.GetInt(s), Convert.ToInt32);
	public static float GetFloat(string k, string f) => G(k, f, s => PlayerPrefs.GetFloat(s), Convert.ToSingle);
	public static string GetString(string k, string f) => G(k, f, s => PlayerPrefs.GetString(s), o => o?.ToString());
	public static bool GetBool(string k, string f) => G(k, f, s => PlayerPrefs.GetInt(s) == 1, Convert.ToBoolean);
	public static List<string> GetStringList(string k, string f) => ((List<object>)D(k, f) ?? new()).Select(o => o.ToString()).ToList();

	public static Color GetColor(string k, string f)
	{
		var d = (Dictionary<string, object>)D(k, f);
		float F(string c) => Convert.ToSingle(d[c]);
		return new Color(F("r"), F("g"), F("b"), F("a"));
	}

	public static void SetInt(string k, string f, int v) => PlayerPrefs.SetInt(k + "_" + f, v);
	public static void SetFloat(string k, string f, float v) => PlayerPrefs.SetFloat(k + "_" + f, v);
	public static void SetString(string k, string f, string v) => PlayerPrefs.SetString(k + "_" + f, v);
	public static void SetBool(string k, string f, bool v) => PlayerPrefs.SetInt(k + "_" + f, v ? 1 : 0);
}

public static class DictionaryExtensions
{
	public static bool TryGetCustom<TKey, TValue, T>(this Dictionary<TKey, TValue> variable, TKey key, out T value)
	{
		value = variable.ContainsKey(key) ? (T)Activator.CreateInstance(typeof(T), key.ToString()) : default;
		return value != null;
	}
}

public static class GDEDataExtensions
{
	public static List<T> GetDataList<T>() =>
		GDEDataManager.GetAllKeysBySchema(typeof(T).Name[3..^4]).Select(k => (T)Activator.CreateInstance(typeof(T), k)).ToList();
}
