/*
 * A scroller cell for one paint, wheel or skin item. RefreshCellView shows a paint as a colour
 * tint and the other two as an icon sprite loaded from Resources under "Icon/". A click posts the
 * change notification for the item's type, then closes the unlock info or shows it for a locked
 * item.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;

public class CarItemsView : EnhancedScrollerCellView
{
    public enum ItemType { paint, wheel, skin }

    public GDEItemData _data;
    public ItemType type;
    public Image icon;
    public GameObject lockMark;

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    public override void RefreshCellView()
    {
        if (type == ItemType.paint)
            icon.color = _data.paintcolor;
        else
            icon.sprite = Resources.Load<Sprite>("Icon/" + _data.icon);
        lockMark.SetActive(!_data.isunlcok);
    }

    public void OnClick()
    {
        // The names follow the ItemType order, paint, wheel, skin, because the enum value is used
        // as the index.
        string[] names = { "ChangeColor", "ChangeWheel", "ChangeSkin" };
        NotificationCenter.DefaultCenter.PostNotification(this, names[(int)type]);
        if (_data.isunlcok)
            WatchAdToUnlockItem.CloseInfo();
        else
            WatchAdToUnlockItem.ShowInfo(_data);
    }
}
