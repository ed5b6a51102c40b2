// Stand-in for the Unity engine (UnityEngine): vectors, quaternions (ZXY Euler order), colours, Mathf, Random, Physics.
using System;
using static System.FormattableString;
namespace UnityEngine;

public struct Vector2
{
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero => new Vector2(0, 0);
	public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
	public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
	public static Vector2 operator -(Vector2 a, Vector2 b) => a + -b;
	public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
	public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
	public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	public override string ToString() => Invariant($"({x:F1}, {y:F1})");
}

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero => new Vector3(0, 0);
	public static Vector3 one => new Vector3(1, 1, 1);
	public static Vector3 up => new Vector3(0, 1);
	public static Vector3 forward => new Vector3(0, 0, 1);
	public static Vector3 right => new Vector3(1, 0);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator -(Vector3 a) => zero - a;
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
	/// <summary>
	/// Components are compared exactly, while Unity's Vector3 equality treats vectors closer than a
	/// tiny tolerance as equal.
	/// </summary>
	public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
	public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	public float this[int i] => i == 0 ? x : i == 1 ? y : z;
	public float magnitude => (float)Math.Sqrt(Dot(this, this));
	public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
	public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
	public override string ToString() => Invariant($"({x:F1}, {y:F1}, {z:F1})");
}

public struct Quaternion
{
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);
	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		var u = new Vector3(q.x, q.y, q.z);
		var t = Vector3.Cross(u, v) * 2;
		return v + t * q.w + Vector3.Cross(u, t);
	}
	public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
	public static Quaternion AngleAxis(float angle, Vector3 axis)
	{
		double a = angle * Math.PI / 360;
		var n = axis.normalized * (float)Math.Sin(a);
		return new Quaternion(n.x, n.y, n.z, (float)Math.Cos(a));
	}
	public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
	public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
	public Vector3 eulerAngles
	{
		get
		{
			double m = 2 * (y * z - w * x), ex = Math.Asin(Math.Clamp(-m, -1, 1));
			if (Math.Abs(m) > 0.99999) return new Vector3(D(ex), D(Math.Atan2(2 * (w * y - x * z), 1 - 2 * (y * y + z * z))), 0);
			return new Vector3(D(ex), D(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))), D(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
		}
	}
	static float D(double r) { var d = (float)(r * 180 / Math.PI % 360); return d < 0 ? d + 360 : d + 0f; }
	public static Quaternion LookRotation(Vector3 forward)
	{
		var f = forward.normalized;
		return Euler((float)(Math.Asin(-f.y) * 180 / Math.PI), (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI), 0);
	}
}

public struct Color
{
	public float r, g, b, a;
	public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color red => new Color(1, 0, 0);
	public static Color green => new Color(0, 1, 0);
	public static Color yellow => new Color(1, 0.92156863f, 0.015686275f);
	public static Color white => new Color(1, 1, 1);
	public static Color black => new Color(0, 0, 0);
	public static Color clear => new Color(0, 0, 0, 0);
	public static Color cyan => new Color(0, 1, 1);
	public static Color operator *(Color c, float f) => new Color(c.r * f, c.g * f, c.b * f, c.a * f);
	/// <summary>
	/// Channels are compared exactly, where Unity's Color equality allows a small tolerance.
	/// </summary>
	public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
	public static bool operator !=(Color x, Color y) => !(x == y);
}

public static class Mathf
{
	public const float Infinity = float.PositiveInfinity;
	public static float Abs(float f) => Math.Abs(f);
	public static int Abs(int v) => Math.Abs(v);
	public static float Max(float a, float b) => Math.Max(a, b);
	public static int Max(int a, int b) => Math.Max(a, b);
	public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
	public static float Clamp01(float v) => Clamp(v, 0, 1);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
}

public static class Random
{
	static System.Random r = new System.Random();
	public static int Range(int min, int max) => max > min ? r.Next(min, max) : min;
	/// <summary>
	/// NextDouble never returns 1, so max itself is never drawn, while Unity's float Range can
	/// return max.
	/// </summary>
	public static float Range(float min, float max) => min + (float)r.NextDouble() * (max - min);
}

public struct Ray
{
	public Vector3 origin, direction;
	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
}

public struct RaycastHit
{
	public Vector3 point { get; internal set; }
	public float distance { get; internal set; }
	public Collider collider { get; internal set; }
	public Transform transform => collider?.transform;
}

public struct Bounds
{
	public Vector3 center, size;
	public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	public Vector3 min => center - size * 0.5f;
	public Vector3 max => center + size * 0.5f;
	public bool Contains(Vector3 p) => p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
}

public static class Physics
{
	public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
	{
		hitInfo = default;
		// Each collider is tested as its axis-aligned bounds box, not as its real shape as in
		// Unity.
		foreach (var c in Host.Scene<Collider>())
		{
			float n = float.NegativeInfinity, f = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i], t1 = (c.bounds.min[i] - o) / d, t2 = (c.bounds.max[i] - o) / d;
				if (d != 0)
				{
					n = Math.Max(n, Math.Min(t1, t2));
					f = Math.Min(f, Math.Max(t1, t2));
				}
				else if (o < c.bounds.min[i] || o > c.bounds.max[i]) f = -1;
			}
			if (c.enabled && n <= f && n >= 0 && n <= maxDistance)
				hitInfo = new RaycastHit { point = ray.origin + ray.direction * (maxDistance = n), distance = n, collider = c };
		}
		return hitInfo.collider is object;
	}
}
