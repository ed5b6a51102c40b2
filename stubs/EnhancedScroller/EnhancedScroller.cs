// Replacement for EnhancedScroller (looping cell list).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller;

public interface IEnhancedScrollerDelegate
{
	int GetNumberOfCells(EnhancedScroller s);
	EnhancedScrollerCellView GetCellView(EnhancedScroller s, int dataIndex, int cellIndex);
}

public class EnhancedScrollerCellView : MonoBehaviour
{
	public int dataIndex;
	internal EnhancedScrollerCellView prefab;
	public virtual void RefreshCellView() { }
}

public class EnhancedScroller : MonoBehaviour
{
	public IEnhancedScrollerDelegate Delegate;
	public event Action<int> DragEndEvent;
	public List<EnhancedScrollerCellView> activeCellViews = new();
	public int centerIndex;
	List<EnhancedScrollerCellView> pool = new();

	public void ReloadData()
	{
		pool.AddRange(activeCellViews);
		pool.RemoveAll(c => !c);
		activeCellViews.Clear();
		int n = Delegate.GetNumberOfCells(this);
		// This always builds at most seven cells around centerIndex, wrapping round the data,
		// where the real EnhancedScroller builds as many as fit its view.
		for (int i = 0; i < 7 && n > 0; i++)
		{
			int d = ((centerIndex = (centerIndex % n + n) % n) + i - 3 + 3 * n) % n;
			EnhancedScrollerCellView c = Delegate.GetCellView(this, d, i);
			c.dataIndex = d;
			c.gameObject.SetActive(true);
			activeCellViews.Add(c);
		}
		pool.ForEach(c => c.gameObject.SetActive(false));
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView prefab)
	{
		var c = pool.Find(r => r.prefab == prefab);
		if (pool.Remove(c)) return c;
		c = Instantiate(prefab, transform);
		c.prefab = prefab;
		return c;
	}

	public void JumpToDataIndex(int index) { centerIndex = index; ReloadData(); }

	public void RefreshActive() => activeCellViews.ForEach(c => { if (c) c.RefreshCellView(); });

	public void EndDrag(int index)
	{
		JumpToDataIndex(index);
		DragEndEvent?.Invoke(centerIndex);
	}
}
