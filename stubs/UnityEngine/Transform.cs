// Stand-in for the Unity engine (UnityEngine): Transform hierarchy and RectTransform (scale is kept, not used in the maths).
using System;
using System.Collections.Generic;
namespace UnityEngine;

/// <summary>
/// Fake Transform hierarchy whose world position and rotation combine only the parents' rotation
/// and position and ignore localScale, unlike Unity, which also applies parent scale.
/// </summary>
public class Transform : Component
{
	[NonSerialized] internal Transform p;
	[NonSerialized] internal List<Transform> ch = new();
	public Vector3 localPosition { get; set; }
	public Quaternion localRotation { get; set; } = Quaternion.identity;
	public Vector3 localScale { get; set; } = Vector3.one;
	public Transform parent { get => p; set => SetParent(value, true); }
	public Transform root => p is null ? this : p.root;
	public int childCount => ch.Count;
	public Transform GetChild(int index) => ch[index];
	public Transform Find(string n)
	{
		var t = this;
		foreach (var s in n.Split('/'))
			if ((t = t.ch.Find(c => c.name == s)) is null) break;
		return t;
	}
	public void SetParent(Transform parent, bool worldPositionStays = true)
	{
		Vector3 wp = position;
		Quaternion wr = rotation;
		p?.ch.Remove(this);
		p = parent;
		parent?.ch.Add(this);
		if (worldPositionStays)
		{
			position = wp;
			rotation = wr;
		}
		Host.SyncTree(gameObject);
	}
	public Vector3 position
	{
		get => p is null ? localPosition : p.position + p.rotation * localPosition;
		set => localPosition = p is null ? value : Quaternion.Inverse(p.rotation) * (value - p.position);
	}
	public Quaternion rotation
	{
		get => p is null ? localRotation : p.rotation * localRotation;
		set => localRotation = p is null ? value : Quaternion.Inverse(p.rotation) * value;
	}
	public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
	public Vector3 forward => rotation * Vector3.forward;
}

public sealed class RectTransform : Transform
{
	public Vector2 sizeDelta { get; set; }
	public Vector2 anchoredPosition { get; set; }
}
