/*
 * Drives one buyable item button in an ItemListCtrl list for wheels, paints or cars. LoadData
 * stores the item and draws it locked or unlocked; OnClick first tells the list about the
 * selection, then applies the item, moves the list's current index for a car, or offers the unlock
 * through buyUnlcokButton. Buying with coins and the other unlock path both end in WatchBuyOk,
 * which unlocks and redraws the button.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using GameDataEditor;
using eeGames.Widget;

public class ItemBuyButton : MonoBehaviour {
    public enum ItemType
    {
        wheel,
        paint,
        car
    }
    public ItemListCtrl datalist;

    public int nowIndex;

    public Image SelectImage;
    public Image paintColor;
    public Image button;
    public Image carlock;
    public Text needmoney;


    public GDEItemData data;

    public ItemType type;


    public NewUnlockItem buyUnlcokButton;

	void Start()
    {

	}

    public void LoadData(GDEItemData ndata)
    {
        data = ndata;
        if (data.isunlcok)
        {
            SetUnLock();
        }
        else
        {
            SetLock();
        }
    }

    /// <summary>
    /// A car item needs two clicks: the first only makes it the list's current index, and a second
    /// click on the current one applies it or, when locked, does nothing. Locked wheels and paints
    /// get the money button with BuyYes for coins and WatchBuyOk for the other path.
    /// </summary>
    public void OnClick(bool isSound = true)
    {
        datalist.CheckSelect(this);
        if (data.isunlcok)
        {
            if (type == ItemType.car && datalist.NowItemIndex != nowIndex)
            {
                datalist.NowItemIndex = nowIndex;
            }
            else {
                ChangeData(this, isSound);
            }
            buyUnlcokButton.HideButton();
        }
        else
        {
            if(type == ItemType.car  && datalist.NowItemIndex != nowIndex)
            {
                datalist.NowItemIndex = nowIndex;
            }
            else if (type != ItemType.car)
            {
                buyUnlcokButton.SetMoneyButton(data.money.ToString(), BuyYes, WatchBuyOk);
            }
        }
    }

    private void WatchBuyOk()
    {
        data.isunlcok = true;
        SetUnLock();
        ChangeData(this, true);
        buyUnlcokButton.HideButton();
        MasterAudio.PlaySound("Buy");
    }

    void ChangeData(ItemBuyButton item, bool isSound)
    {
    }

    void BuyYes()
    {
        // Money equal to data.money is enough; the coins are taken before WatchBuyOk unlocks the
        // item.
        if (Main.Sington().GetUserData().money >= data.money)
        {
            Main.Sington().GetUserData().money -= data.money;
            WatchBuyOk();
        }
        else
        {
            //无法解锁弹窗提示显示商城
            InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough coins!\nDo you wanna buy some?", "GoShop");
        }
    }
    void GoShop()
    {        
        WidgetManager.Instance.Push(WidgetName.ShopPanle);
    }

    void SetLock()
    {
        Color c = data.paintcolor;
        if (type == ItemType.paint)
        {
            c.a = 1f;
            paintColor.color = c;
        }
        if (type == ItemType.wheel)
        {
            c = Color.white * 0.5f;
            c.a = 1f;
            paintColor.sprite = Resources.Load<Sprite>("Icon/" + data.icon);
        }
        if (type == ItemType.car)
        {
            c = Color.white * 0.5f;
            c.a = 1f;
            paintColor.sprite = Resources.Load<Sprite>("Icon/" + data.icon);
        }
        // The frame is dimmed for each type: white times 0.5 is grey with alpha 0.5, and alpha is
        // reset to 1 for an opaque grey.
        c = Color.white * 0.5f;
        c.a = 1f;
        button.color = c;
        carlock.gameObject.SetActive(true);

        needmoney.text = string.Empty + data.money;
    }

    void SetUnLock()
    {
        paintColor.color = data.paintcolor;
        // Wheel and car icons are tinted white so the sprite shows unaltered; paints keep their
        // paint color.
        if (type == ItemType.wheel)
        {
            paintColor.sprite = Resources.Load<Sprite>("Icon/" + data.icon);
			paintColor.color = Color.white;
        }
        if (type == ItemType.car)
        {
            paintColor.sprite = Resources.Load<Sprite>("Icon/" + data.icon);
            paintColor.color = Color.white;
        }

        button.color = Color.white;
        carlock.gameObject.SetActive(false);
    }
}
