// Replacement for DOTween (tweening library).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening;

public delegate void TweenCallback();
public enum LoopType { Restart, Yoyo }
public enum Ease { Linear }

public abstract class Tween
{
	public object target, id;
	public int loops = 1;
	public LoopType loopType;
	public Ease ease;
	public TweenCallback onComplete;
	public bool isIndependentUpdate, isActive = true;
	public float delay, duration, elapsed;
	internal virtual bool Dead => target is UnityEngine.Object o && !o;
	internal float Full => loops < 0 ? float.MaxValue : delay + duration * loops;
	internal abstract void Apply(float p);
	protected Tween() => DOTween.Add(this);

	float P(int loop, float p) => loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - p : p;

	internal void Goto(float t)
	{
		if ((t -= delay) < 0) return;
		int n = duration > 0 ? (int)(t / duration) : loops;
		Apply(loops >= 0 && n >= loops ? P(loops - 1, 1) : P(n, t / duration - n));
	}

	internal void Tick(float dt)
	{
		elapsed += dt;
		if (Dead) Kill();
		else if (elapsed >= Full) Kill(true);
		else Goto(elapsed);
	}

	public void Kill(bool complete = false)
	{
		if (!isActive) return;
		isActive = false;
		DOTween.running.Remove(this);
		if (!complete) return;
		Apply(P(Math.Max(loops, 1) - 1, 1));
		onComplete?.Invoke();
	}
}

public class Tweener : Tween
{
	internal Action<float> apply;
	internal override void Apply(float p) => apply?.Invoke(p);
}

public sealed class Sequence : Tween
{
	List<Tween> items = new();

	public Sequence Append(Tween t)
	{
		DOTween.running.Remove(t);
		items.Add(t);
		duration += t.Full;
		return this;
	}

	internal override void Apply(float p)
	{
		float t = p * duration;
		foreach (var i in items)
		{
			// In this stub, appended tweens are only moved to their positions and their OnComplete
			// callbacks never run. DOTween fires the callbacks of tweens nested in a sequence.
			i.Goto(Math.Min(t, i.Full));
			if ((t -= i.Full) < 0) break;
		}
	}
}

public static class DOTween
{
	internal static List<Tween> running = new();
	static GameObject host;

	internal static void Add(Tween t)
	{
		if (!host)
		{
			running.Clear();
			UnityEngine.Object.DontDestroyOnLoad(host = new GameObject("[DOTween]", typeof(DOTweenComponent)));
		}
		running.Add(t);
	}

	internal static void Update()
	{
		foreach (var t in running.ToArray())
			try { if (t.isActive) t.Tick(t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime); }
			catch (Exception e) { t.Kill(); Debug.Log("DOTween safe mode: a tween callback failed: " + e.GetType().Name + ": " + e.Message); }
	}

	public static Sequence Sequence() => new();

	public static int Kill(object targetOrId, bool complete = false)
	{
		var l = running.FindAll(t => Equals(t.target, targetOrId) || Equals(t.id, targetOrId));
		l.ForEach(t => t.Kill(complete));
		return l.Count;
	}
}

public class DOTweenComponent : MonoBehaviour
{
	void Update() => DOTween.Update();
}

public static class DOVirtual
{
	public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true) =>
		new Tweener { duration = delay, onComplete = callback, isIndependentUpdate = ignoreTimeScale };
}

public static class ShortcutExtensions
{
	public static T SetLoops<T>(this T t, int n, LoopType type = LoopType.Restart) where T : Tween { t.loops = n == 0 ? 1 : n; t.loopType = type; return t; }
	/// <summary>
	/// In this stub, the ease is only stored and Apply gets linear progress, so every tween runs
	/// linearly. DOTween shapes progress by the ease, which is OutQuad by default.
	/// </summary>
	public static T SetEase<T>(this T t, Ease e) where T : Tween { t.ease = e; return t; }
	public static T OnComplete<T>(this T t, TweenCallback a) where T : Tween { t.onComplete = a; return t; }
	public static T SetDelay<T>(this T t, float d) where T : Tween { t.delay = d; return t; }
	public static T SetUpdate<T>(this T t, bool independent) where T : Tween { t.isIndependentUpdate = independent; return t; }

	static Tweener To<T>(object o, float d, T end, Func<T> get, Action<T> set, Func<T, T, float, T> lerp)
	{
		T from = default;
		bool go = false;
		return new Tweener { target = o, duration = d, apply = p => { if (!go) { from = get(); go = true; } set(p >= 1 ? end : lerp(from, end, p)); } };
	}
	static Color L(Color a, Color b, float p) => new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p);
	public static Tweener DOLocalMove(this Transform t, Vector3 end, float d) => To(t, d, end, () => t.localPosition, v => t.localPosition = v, Vector3.Lerp);
	public static Tweener DOScale(this Transform t, Vector3 end, float d) => To(t, d, end, () => t.localScale, v => t.localScale = v, Vector3.Lerp);
	public static Tweener DOColor(this Material m, Color end, float d) => m.DOColor(end, "_Color", d);
	public static Tweener DOColor(this Material m, Color end, string property, float d) => To(m, d, end, () => m.GetColor(property), v => m.SetColor(property, v), L);
	public static Tweener DOColor(this Graphic g, Color end, float d) => To(g, d, end, () => g.color, v => g.color = v, L);
}
