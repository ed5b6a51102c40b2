/*
 * A base scroller delegate that lists the current car's paints, wheels or skins, with subclasses
 * choosing which through Type. Awake sets the delegate and Start loads the data. Each count and
 * cell request reads the list again from the store.
 */
using System.Collections.Generic;
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;

public abstract class ItemControlBase : MonoBehaviour, IEnhancedScrollerDelegate
{
    public EnhancedScroller scroller;
    public CarItemsView cellPrefab;

    protected abstract CarItemsView.ItemType Type { get; }

    protected void Awake()
    {
        scroller.Delegate = this;
    }

    protected void Start()
    {
        scroller.ReloadData();
    }

    List<GDEItemData> Items()
    {
        GDECarData car = Garage.garage.GetNowCar();
        // Any type other than paint or wheel falls through to the skin list.
        return Type == CarItemsView.ItemType.paint ? car.paint_list : Type == CarItemsView.ItemType.wheel ? car.wheel_list : car.skin_list;
    }

    public int GetNumberOfCells(EnhancedScroller s)
    {
        return Items().Count;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller s, int dataIndex, int cellIndex)
    {
        // The cast needs cellPrefab's recycled views to be CarItemsView cells.
        CarItemsView v = (CarItemsView)s.GetCellView(cellPrefab);
        v._data = Items()[dataIndex];
        v.type = Type;
        // The cell is renamed after its item's key, so the active cell's name follows its data.
        v.name = v._data.Key + "Cell";
        v.RefreshCellView();
        return v;
    }

    // flag: the car changed, so the list is loaded again
    public void FreshView(bool flag)
    {
        if (flag)
            scroller.ReloadData();
        else
            scroller.RefreshActive();
    }

    public void JumpTo(int index)
    {
        scroller.JumpToDataIndex(index);
    }
}
