// Replacement for eeGames.Widget (UI panel stack).
using System.Collections.Generic;
using UnityEngine;

namespace eeGames.Widget;

/// <summary>
/// Push shows the widget named by the enum; Pop hides the top one.
/// </summary>
public enum WidgetName { ShopPanle }

public class WidgetManager : MonoBehaviour
{
	public static WidgetManager Instance { get; private set; }
	public List<GameObject> widgets = new();
	List<GameObject> stack = new();
	public int nowStackSize => stack.Count;

	void Awake() => Instance = this;

	public void Push(WidgetName name)
	{
		stack.Add(widgets.Find(g => g.name == name.ToString()));
		stack[^1].SetActive(true);
	}

	public void Pop()
	{
		stack[^1].SetActive(false);
		stack.RemoveAt(stack.Count - 1);
	}
}
