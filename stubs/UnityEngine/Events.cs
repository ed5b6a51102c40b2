// Stand-in for the Unity engine (UnityEngine): UnityEngine.Events (UnityAction, UnityEvent).
using System.Collections.Generic;
namespace UnityEngine.Events;

public delegate void UnityAction();
public delegate void UnityAction<T0>(T0 arg0);

public class UnityEvent
{
	internal List<UnityAction> calls = new();
	public void AddListener(UnityAction call) => calls.Add(call);
	public void Invoke()
	{
		foreach (var c in calls.ToArray()) c();
	}
}
