/*
 * Loads a list of items into a fixed set of buy buttons, giving each button its index and this
 * list as owner. CheckSelect turns on the highlight of the chosen button only.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class ItemListCtrl : MonoBehaviour
{
    public List<ItemBuyButton> items = new List<ItemBuyButton>();
    public int NowItemIndex { get; set; }

    public void Fill(List<GDEItemData> list)
    {
        // Stops at the shorter of the two. For example, 5 buttons and 3 items fill buttons 0 to 2,
        // and buttons 3 and 4 keep their old data.
        for (int i = 0; i < items.Count && i < list.Count; i++)
        {
            items[i].datalist = this;
            items[i].nowIndex = i;
            items[i].LoadData(list[i]);
        }
    }

    public void CheckSelect(ItemBuyButton item)
    {
        // Passing null, or a button not in items, turns every highlight off.
        foreach (ItemBuyButton b in items)
            b.SelectImage.gameObject.SetActive(b == item);
    }
}
