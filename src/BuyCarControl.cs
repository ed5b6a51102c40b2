/*
 * Supplies the garage's car list to an EnhancedScroller, one cell per car. Each cell shows the
 * car's key, with a locked suffix while the car is locked.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;

public class BuyCarControl : MonoBehaviour, IEnhancedScrollerDelegate
{
    public EnhancedScroller scroller;
    public EnhancedScrollerCellView cellPrefab;

    void Awake()
    {
        // Awake sets the delegate, so it is in place before any reload asks for cells.
        scroller.Delegate = this;
    }

    public int GetNumberOfCells(EnhancedScroller s)
    {
        return Garage.garage.cars.Count;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller s, int dataIndex, int cellIndex)
    {
        EnhancedScrollerCellView c = s.GetCellView(cellPrefab);
        GDECarData car = Garage.garage.cars[dataIndex];
        // The label is the first Text in the cell, inactive ones included.
        c.gameObject.GetComponentsInChildren<Text>(true)[0].text = car.isunlcok ? car.Key : car.Key + " (locked)";
        return c;
    }

    public void freshData()
    {
        scroller.ReloadData();
    }

    public void JumpTo(int index)
    {
        scroller.JumpToDataIndex(index);
    }
}
