/*
 * Runs the car garage screen: it loads a car record for each key of the Car schema, spawns one
 * show model per car in the same order, and keeps nowCar as the shared index into both lists.
 * Scroller drag ends and tab buttons change nowCar or select items, item views post notifications
 * that set the car's current paint, wheel and skin, and FreashPage redraws models, lock buttons,
 * upgrade level and stat sliders from cars[nowCar]. Coin purchases deduct user money directly,
 * while real-money and ad flows go through SDKManager and come back through the BuySucceeded and
 * OnRewardAdCompleted overrides. Play reverts locked preview parts before saving the chosen car.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using GameDataEditor;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using DG.Tweening;
using UnityEngine.UI;
using eeGames.Widget;
using UnityEngine.Events;

public class Garage : SDKComponent
{
    /// <summary>
    /// Set at the end of Awake to this instance, so it is only usable once Awake has run.
    /// </summary>
    public static Garage garage;

    public ModeSelect modeSelect;
    /// <summary>
    /// Parallel to carShows: cars[i] and carShows[i] describe the same car, and nowCar indexes
    /// both.
    /// </summary>
    public List<GDECarData> cars = new List<GDECarData>();
    /// <summary>
    /// Index of the selected car in cars; Awake sets it to the car whose Key matches the saved
    /// nowcar, leaving 0 if none matches.
    /// </summary>
    public int nowCar = 0;
    public List<GameObject> carShows = new List<GameObject>(); 
    public Transform busSpace;
    public Transform ccamera;
    public Text carNeedMoney;
    public Slider speedLevel, speedMaxLevel, handlLevel, handlMaxLevel;
    public Slider speedLevel2, speedMaxLevel2, handlLevel2, handlMaxLevel2;

    public Text upDateNeedMoney;
    public Text fullDateNeedMoney;

    /// <summary>
    /// Tracks whether the CarLock tween is currently shown, so FreashPage plays ShowTween or
    /// HideTween only when moving between a locked and an unlocked car.
    /// </summary>
    bool isnowPageLock = false;

    public EnhancedScroller buyCarScroller;
    public EnhancedScroller paintScroller;
    public EnhancedScroller wheelScroller;
    public EnhancedScroller skinScroller;

    public ThreeStateButton paintButton;
    public ThreeStateButton wheelButton;
    public ThreeStateButton skinButton;
    public ThreeStateButton upgredeButton;
    public ThreeStateButton buyCarButton;
    public BuyCarControl CarControl;
    public PaintItemControl paintItemControl;
    public WheelItemControl wheelControl;
    public SkinItemControl skinControl;

    public Button cashBuyCarButton;
    public Button realMoneyBuyCarButton;
    public Button claimCarButton;
    public GameObject watchadButton;

    public Text CarNeedRealMoneyText;

    public Image level;


    /// <summary>
    /// Callback chosen before a real-money bill request and run by BuySucceeded, so one success
    /// handler serves both the single-car and the all-car purchase.
    /// </summary>
    public UnityAction backBuyAction;

    public string buyAllCarKey;
    public GameObject buyAllCarBtn;

    void Awake()
    {
        // Data records come first: each schema key is looked up in the data dictionary and
        // appended in key order, and that order fixes every car index used elsewhere.
        List<string> skeys = Main.Sington().GetKeysBySchema("Car");
        for (int i = 0; i < skeys.Count; i++)
        {
            GDECarData data = null;
            DictionaryExtensions.TryGetCustom<string, object, GDECarData>(GDEDataManager.DataDictionary, skeys[i], out data);
            cars.Add(data);
        }
        for (int i = 0; i < cars.Count; i++)
        {
            // Prefab path is ShowBus/ plus the car's toshow value; SetParent with false keeps the
            // prefab's local transform under busSpace.
            GameObject o = (GameObject)Instantiate(Resources.Load("ShowBus/" + cars[i].toshow));
            o.transform.SetParent(busSpace, false);
            carShows.Add(o);
            if (cars[i].Key == Main.Sington().GetUserData().nowcar)
            {
                nowCar = i;
            }
        }
        garage=this;
    }

    void Start()
    {
        // Loads the scene saved in user data, then draws the page and opens the buy-car tab;
        // BuyCarClick calls FreashPage a second time.
        MultiSceneManage.GetSingle().LoadScene(Main.Sington().GetUserData().nowScene);
        FreashPage();
		BuyCarClick();
        // ChangeColor, ChangeWheel, ChangeSkin and FreashPage match handler methods in this class.
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeColor");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeWheel");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeSkin");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeBoard");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPage");

        // Each scroller reports the index it settled on after a drag; the handlers treat it as an
        // index into cars or into the current car's item list.
        buyCarScroller.DragEndEvent += BuyCarDragEnd;
        paintScroller.DragEndEvent += PaintDragEnd;
        wheelScroller.DragEndEvent += WheelDragEnd;
        skinScroller.DragEndEvent += SkinDragEnd;

        paintButton._button.onClick.AddListener(PaintClick);
        wheelButton._button.onClick.AddListener(WheelClick);
        skinButton._button.onClick.AddListener(SkinClick);
        upgredeButton._button.onClick.AddListener(UpgradeClick);
        buyCarButton._button.onClick.AddListener(BuyCarClick);

        //第一次进入游戏时要开启每日礼物窗口
        DOVirtual.DelayedCall(2f, () =>
        {
            // Runs two seconds after Start and opens the daily spin only on the first entry of the
            // day.
            if (DailyBonusControl.TodayIsFirstEnterGame())
            {
                FindObjectOfType<TopBarW>().OnDailySpinClick();
            }
        });

        //第一次进入车库要开启FIRST PURCHASE窗口
        if (FirstPurchaseSingleton.instance != null)
        {
            // ShowGarageTip1 increments this counter when it actually shows the tip, so after one
            // display this check fails; on the first entry of the day the tip is not scheduled at
            // all.
            if (PlayerPrefs.GetInt("ShowGarageTip1", 0) < 1)
            {
                if (FirstPurchaseSingleton.instance.CheckButtonState()
                && !DailyBonusControl.TodayIsFirstEnterGame())
                {
                    Invoke("ShowGarageTip1", 1);
                }
            }
        }


        // One second after Start the buy-car scroller is moved to the nowCar found in Awake.
        DOVirtual.DelayedCall(1f, () =>
        {
            CarControl.JumpTo(nowCar);
        });
    }

    [ContextMenu("ShowGarageTip1")]
    public void ShowGarageTip1()
    {
        // Shows the tip only when no widget is on the stack; otherwise nothing is shown and the
        // counter is unchanged, so a later Start may schedule it again.
        if (WidgetManager.Instance.nowStackSize == 0)
        {
            Instantiate(Resources.Load("Garege_Tip1"));
            PlayerPrefs.SetInt("ShowGarageTip1", PlayerPrefs.GetInt("ShowGarageTip1", 0) + 1);
        }
    }

    //All Scroll Data here
    #region scroll

    public void BuyCarDragEnd(int i)
    {
        // The index comes from the buy-car scroller, so it must be valid for cars; the three item
        // controls then rebuild with true for the new car's lists, unlike the false used inside
        // FreashPage.
        nowCar = i;
        FreashPage();
        //fresh data
        paintItemControl.FreshView(true);
        wheelControl.FreshView(true);
        skinControl.FreshView(true);
    }


    public void PaintDragEnd(int i)
    {
        // Finds which of the two checked cells holds the paint at index i: slot 3 of the active
        // cell views first, then slot 2, so the scroller needs at least four active cells here. If
        // neither holds the item, nothing is selected and only the page is redrawn.
        GDEItemData data = cars[nowCar].paint_list[i];
        //在这之前检测滑动是不是在拖动中心点
        //因为每一面会被取2个 所以我需要找出他相邻的那个一set 他的状态
        CarItemsView v;
        //middle
        v = paintScroller.activeCellViews[3] as CarItemsView;

        if (v._data.Key == data.Key)
        {
            // The view's type is set before OnClick so the click is handled as a paint item.
            v.type = CarItemsView.ItemType.paint;
            v.OnClick();
        }
        else
        {
            //minor
            v = paintScroller.activeCellViews[2] as CarItemsView;
            if (v._data.Key == data.Key)
            {
                v.type = CarItemsView.ItemType.paint;
                v.OnClick();
            }
        }
        FreashPage();
    }

    public void WheelDragEnd(int i)
    {
        // Same slot 3 then slot 2 lookup as PaintDragEnd, applied to the wheel list.
        GDEItemData data = cars[nowCar].wheel_list[i];
        //在这之前检测滑动是不是在拖动中心点
        //因为每一面会被取2个 所以我需要找出他相邻的那个一set 他的状态
        CarItemsView v;
        //middle
        v = wheelScroller.activeCellViews[3] as CarItemsView;

        if (v._data.Key == data.Key)
        {
            v.type = CarItemsView.ItemType.wheel;
            v.OnClick();
        }
        else
        {
            //minor
            v = wheelScroller.activeCellViews[2] as CarItemsView;
            if (v._data.Key == data.Key)
            {
                v.type = CarItemsView.ItemType.wheel;
                v.OnClick();
            }
        }
        FreashPage();
    }

    public void SkinDragEnd(int i)
    {
        // Same lookup again, for the skin list.
        GDEItemData data = cars[nowCar].skin_list[i];
        //在这之前检测滑动是不是在拖动中心点
        //因为每一面会被取2个 所以我需要找出他相邻的那个一set 他的状态
        CarItemsView v;
        //middle
        v = skinScroller.activeCellViews[3] as CarItemsView;

        if (v._data.Key == data.Key)
        {
            v.type = CarItemsView.ItemType.skin;
            v.OnClick();
        }
        else
        {
            //minor
            v = skinScroller.activeCellViews[2] as CarItemsView;
            if (v._data.Key == data.Key)
            {
                v.type = CarItemsView.ItemType.skin;
                v.OnClick();
            }
        }
        FreashPage();
    }

    public int GetNowPaintNumber()
    {
        // Returns the position of nowpaint in paint_list by Key, e.g. keys A, B, C with nowpaint C
        // gives 2; if no key matches it falls back to 0, the first paint.
        for (int i = 0; i < cars[nowCar].paint_list.Count; i++)
        {
            if (cars[nowCar].paint_list[i].Key == cars[nowCar].nowpaint.Key)
            {
                return i;
            }
        }
        return 0;
    }

    public int GetNowWheelNumber()
    {
        // Same Key search as GetNowPaintNumber over wheel_list, with the current key logged.
        Debug.Log("cars[nowCar].nowwheel.Key:" + cars[nowCar].nowwheel.Key);
        for (int i = 0; i < cars[nowCar].wheel_list.Count; i++)
        {
            Debug.Log("cars[nowCar].nowwheel.Key:" + cars[nowCar].nowwheel.Key);
            if(cars[nowCar].wheel_list[i].Key == cars[nowCar].nowwheel.Key)
            {
                return i;
            }
        }
        return 0;
    }

    public int GetNowSkinNumber()
    {
        // Same Key search over skin_list, 0 when not found.
        for (int i = 0; i < cars[nowCar].skin_list.Count; i++)
        {
            if (cars[nowCar].skin_list[i].Key == cars[nowCar].nowskin.Key)
            {
                return i;
            }
        }
        return 0;
    }


    #endregion

    #region unlock

    public void OnRealMoneyBuy()
    {
        // The callback is stored before the bill request so BuySucceeded knows to run UnlockCar.
        backBuyAction = UnlockCar;
        SDKManager.Instance().BillItem(this,GetNowCar().unLockItem.purchaseId);

        AnalyticsEvent.LogItemSuccessEvent("unlock car", "ByDollar");
    }

    public void UnlockCar()
    {
        // A locked car gets unlocked; if it is already unlocked, the same purchase sets the car to
        // level 10, where FreashPage fills the level bar and hides the upgrade button.
        if (!GetNowCar().isunlcok)
        {
            GetNowCar().isunlcok = true;
            FreashPage();
            Main.SellUnlockItems(GetNowCar().unLockItem);
            MasterAudio.PlaySound("Buy");
            //here we will sell items
            Main.SellUnlockItems(GetNowCar().unLockItem);
        }
        else {
            cars[nowCar].nowLevel = 10;
            FreashPage();
            MasterAudio.PlaySound("upgrade");
        }
    }

    public void UnlockAllCarClicked()
    {
        // Stores UnLockAllCar so BuySucceeded applies this purchase to the whole list.
        backBuyAction = UnLockAllCar;
        SDKManager.Instance().BillItem(this, buyAllCarKey);

        AnalyticsEvent.LogItemSuccessEvent("unlock car", "ByDollar");
    }

    public void UnLockAllCar()
    {
        // Marks each car unlocked and passes its unlock item to Main.SellUnlockItems, then redraws
        // once and posts PurchaseRewardEvent.
        for (int i = 0; i < cars.Count; i++)
        {
            cars[i].isunlcok = true;
            Main.SellUnlockItems(cars[i].unLockItem);
        }
        FreashPage();
        NotificationCenter.DefaultCenter.PostNotification(this, "PurchaseRewardEvent");
    }

    public void SetUnlockBtnState()
    {
        //检查是否全解锁
        bool allunlock = true;
        // Stops at the first locked car; with an empty car list the flag stays true and the
        // buy-all button is hidden.
        for (int i = 0; i < cars.Count; i++)
        {
            if (cars[i].isunlcok == false)
            {
                allunlock = false;
                break;
            }
        }
        if (allunlock)
        {
            buyAllCarBtn.SetActive(false);
        }
        else {
            buyAllCarBtn.SetActive(true);
        }
    }

    public override void BuySucceeded()
    {
        // Runs whichever callback OnRealMoneyBuy or UnlockAllCarClicked stored last, then redraws
        // the page.
        backBuyAction();
        FreashPage();
    }

    #endregion

    public void Play()
    {
        // Locked preview parts are reverted before the car key is saved, so the saved car keeps an
        // unlocked surface.
        CheckCarSurface();
        Main.Sington().GetUserData().nowcar = GetNowCar().Key;
        modeSelect.gameObject.SetActive(true);
        modeSelect.TogglePanel(true);
    }

    public void CheckCarSurface()
    {
        // If any one of paint, wheel or skin is locked, all three revert to their temp values, the
        // last unlocked choices recorded by the Change handlers. The surface notification is
        // posted either way.
        if (!cars[nowCar].nowpaint.isunlcok || !cars[nowCar].nowwheel.isunlcok || !cars[nowCar].nowskin.isunlcok)
        {
            //大概检测到某个属性没解锁  回到上一件皮肤
            cars[nowCar].nowpaint = cars[nowCar].temppaint;
            cars[nowCar].nowwheel = cars[nowCar].tempwheel;
            cars[nowCar].nowskin = cars[nowCar].tempskin;
        }
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
    }

    //数据部分
    private void ChangeColor(NotificationCenter.Notification note)
    {
        // Picking the paint that is already applied does nothing. A locked paint still becomes
        // nowpaint as a preview, but only an unlocked one is stored in temppaint, which
        // CheckCarSurface falls back to.
        if (GetNowCar().nowpaint != ((CarItemsView)note.sender)._data)
        {
            MasterAudio.PlaySound("Paint");
            if (((CarItemsView)note.sender)._data.isunlcok)
            {
                GetNowCar().temppaint = ((CarItemsView)note.sender)._data;
            }
            GetNowCar().nowpaint = ((CarItemsView)note.sender)._data;
            NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        }
    }

    private void ChangeWheel(NotificationCenter.Notification note)
    {
        // Same preview rule as ChangeColor: tempwheel only records unlocked wheels.
        if (GetNowCar().nowwheel != ((CarItemsView)note.sender)._data)
        {
            MasterAudio.PlaySound("WheelUpdate");
            if (((CarItemsView)note.sender)._data.isunlcok)
            {
                GetNowCar().tempwheel = ((CarItemsView)note.sender)._data;
            }
            GetNowCar().nowwheel = ((CarItemsView)note.sender)._data;
            NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");

        }
    }

    private void ChangeSkin(NotificationCenter.Notification note)
    {
        // Same rule for skins, with tempskin holding the last unlocked one.
        if (GetNowCar().nowskin != ((CarItemsView)note.sender)._data)
        {
            MasterAudio.PlaySound("SkinUpdate");
            if (((CarItemsView)note.sender)._data.isunlcok)
            {
                GetNowCar().tempskin = ((CarItemsView)note.sender)._data;
            }
            GetNowCar().nowskin = ((CarItemsView)note.sender)._data;
            NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        }
    }

    #region vip gift

    public GDECarData GetNowCar()
    {
        // Requires nowCar to be a valid index into cars.
        return cars[nowCar];
    }

    public void OnGiftCarClaim()
    {
        // Opens the first-purchase window through the TopBarW found in the scene.
        FindObjectOfType<TopBarW>().OnFirstPuechaseClick();
    }

    #endregion


    /// <summary>
    /// Redraws from cars[nowCar]: item controls, the single visible model, the lock panel and its
    /// buttons, upgrade level, stat sliders, prices and the buy-all button.
    /// </summary>
    public void FreashPage()
    {
        //data
        CarControl.freshData();
        paintItemControl.FreshView(false);
        wheelControl.FreshView(false);
        skinControl.FreshView(false);

        //model
        for (int i = 0; i < carShows.Count; i++)
        {
            carShows[i].SetActive(false);
        }

        // All models are hidden first so only the selected car's model stays active.
        carShows[nowCar].SetActive(true);

        //lock
        if (cars[nowCar].isunlcok)
        {
            if (isnowPageLock)
            {
                UITween.HideTween("CarLock");
                isnowPageLock = false;
            }
        }
        else
        {
            // Unlock type picks the buttons: Gift shows only the claim button, WatchAd only the ad
            // button, and any other type both the coin and real-money buttons.
            if (cars[nowCar].unLockItem.unlockType.Key == "Gift")
            {
                claimCarButton.gameObject.SetActive(true);
                cashBuyCarButton.gameObject.SetActive(false);
                realMoneyBuyCarButton.gameObject.SetActive(false);
                watchadButton.SetActive(false);
            }
            else if (cars[nowCar].unLockItem.unlockType.Key == "WatchAd")
            {
                watchadButton.SetActive(true);
                claimCarButton.gameObject.SetActive(false);
                cashBuyCarButton.gameObject.SetActive(false);
                realMoneyBuyCarButton.gameObject.SetActive(false);
            }
            else
            {
                watchadButton.SetActive(false);
                claimCarButton.gameObject.SetActive(false);
                cashBuyCarButton.gameObject.SetActive(true);
                realMoneyBuyCarButton.gameObject.SetActive(true);
            }

            if (!isnowPageLock)
            {
                UITween.ShowTween("CarLock");
                isnowPageLock = true;
            }
        }


        //update car
         
        upDateNeedMoney.text = string.Empty + cars[nowCar].upDateMoney;
        // Ten levels fill the bar: level 4 gives 0.4, and at level 10 or more the bar is full and
        // the upgrade button is hidden.
        level.fillAmount = 0.1f * cars[nowCar].nowLevel;
        if(cars[nowCar].nowLevel >= 10)
        {
            UITween.HideTween("UpgradeButton");
        }
        else
        {
            UITween.ShowTween("UpgradeButton");
        }


        //bus infomation
        float speed_pre = cars[nowCar].speed + (cars[nowCar].nowLevel * cars[nowCar].speedAdd);
        float max_speed_pre = cars[nowCar].speed + (10 * cars[nowCar].speedAdd);
        float handle_pre = cars[nowCar].handl + (cars[nowCar].nowLevel * cars[nowCar].handlAdd);
        float max_handle_pre = cars[nowCar].handl + (10 * cars[nowCar].handlAdd);

        // Stats grow linearly with level, e.g. speed 40 and speedAdd 2 at level 3 give 46, with a
        // level-10 maximum of 60; dividing by 70 gives slider values of about 0.66 and 0.86, and
        // handling is divided by 60 the same way.
        speedLevel.value = speed_pre / 70;
        speedMaxLevel.value = max_speed_pre / 70;
        handlLevel.value = handle_pre / 60;
        handlMaxLevel.value = max_handle_pre / 60;
        speedLevel2.value = speed_pre / 70;
        speedMaxLevel2.value = max_speed_pre / 70;
        handlLevel2.value = handle_pre / 60;
        handlMaxLevel2.value = max_handle_pre / 60;

        carNeedMoney.text = string.Empty + cars[nowCar].unLockItem.coin;
        CarNeedRealMoneyText.text = GetNowCar().unLockItem.usd;
        if (cars[nowCar].unLockItem.coin == 0)
        {
            UITween.ShowTween("OnlyMoney");
        }
        else
        {
            UITween.HideTween("OnlyMoney");
        }

        // Runs last so the buy-all button reflects unlocks made just before this redraw.
        SetUnlockBtnState();
    }

    public void OnFullUpdate()
    {
        Debug.Log(GetNowCar().fullUpdatekey);
        // Requests a rewarded ad; the level is raised in OnRewardAdCompleted, not here.
        SDKManager.Instance().WatchRewardAd(this);
    }

    public override void OnRewardAdCompleted()
    {
        // Each completed ad adds one level to the selected car.
        cars[nowCar].nowLevel += 1;
        FreashPage();
        MasterAudio.PlaySound("upgrade");
    }

    public void OnClickUpdate()
    {
        UpgradeYes();
    }

    void UpgradeYes()
    {
        // Money equal to the price is enough: with 500 coins and upDateMoney 300, money drops to
        // 200 and the level rises by one. Otherwise the info window's GoShop action matches the
        // GoShop method below.
        if (Main.Sington().GetUserData().money >= cars[nowCar].upDateMoney)
        {
            Main.Sington().GetUserData().money -= cars[nowCar].upDateMoney;
            cars[nowCar].nowLevel += 1;
            FreashPage();
            MasterAudio.PlaySound("upgrade");
        }
        else
        {
            //提示金币不足
            InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough coins!\nDo you want to buy some?", "GoShop");
        }
    }


    public void BuyCar()
    {
        BuyCarYes();
    }

    void BuyCarYes()
    {
        // Same coin check against the unlock item's coin price; on success the car is unlocked and
        // the purchase logged.
        if (Main.Sington().GetUserData().money >= cars[nowCar].unLockItem.coin)
        {
            Main.Sington().GetUserData().money -= cars[nowCar].unLockItem.coin;
            cars[nowCar].isunlcok = true;
            FreashPage();
            MasterAudio.PlaySound("Buy");
			AnalyticsEvent.LogItemSuccessEvent("unlock car", "ByDollar");
        }
        else
        {
            InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough coins!\nDo you want to buy some?", "GoShop");
        }
    }

    public void WatchAdGetCar()
    {
        // Unlocks the selected car with no cost check.
        cars[nowCar].isunlcok = true;
        FreashPage();
        MasterAudio.PlaySound("Buy");
    }

    void GoShop()
    {
        // Target of the GoShop action named in the not-enough-coins windows; pushes the shop
        // panel.
        WidgetManager.Instance.Push(WidgetName.ShopPanle);
    }


    public void PaintClick()
    {
        // Each tab switch shows one banner and marks one button chosen, hiding and clearing the
        // rest.
        UITween.ShowTween("PaintBanner");
        UITween.HideTween("WheelBanner");
        UITween.HideTween("SkinBanner");
        UITween.HideTween("BuyCarBanner");
        UITween.HideTween("UpgardeBanner");

        paintButton.SetChoosed(true);
        wheelButton.SetChoosed(false);
        skinButton.SetChoosed(false);
        upgredeButton.SetChoosed(false);
        buyCarButton.SetChoosed(false);

        // Jumps the paint list to the applied paint and refreshes the active cells before
        // PaintDragEnd reads slots 2 and 3, so that paint is selected again.
        int i = GetNowPaintNumber();
        paintItemControl.JumpTo(i);
        paintScroller.RefreshActive();
        PaintDragEnd(i);

    }

    public void WheelClick()
    {
        UITween.HideTween("PaintBanner");
        UITween.ShowTween("WheelBanner");
        UITween.HideTween("SkinBanner");
        UITween.HideTween("BuyCarBanner");
        UITween.HideTween("UpgardeBanner");

        paintButton.SetChoosed(false);
        wheelButton.SetChoosed(true);
        skinButton.SetChoosed(false);
        upgredeButton.SetChoosed(false);
        buyCarButton.SetChoosed(false);


        // Same jump, refresh and reselect sequence for wheels.
        int i = GetNowWheelNumber();
        wheelControl.JumpTo(i);
        wheelScroller.RefreshActive();
        WheelDragEnd(i);
    }

    public void SkinClick()
    {
        UITween.HideTween("PaintBanner");
        UITween.HideTween("WheelBanner");
        UITween.ShowTween("SkinBanner");
        UITween.HideTween("BuyCarBanner");
        UITween.HideTween("UpgardeBanner");

        paintButton.SetChoosed(false);
        wheelButton.SetChoosed(false);
        skinButton.SetChoosed(true);
        upgredeButton.SetChoosed(false);
        buyCarButton.SetChoosed(false);


        // Same sequence for skins.
        int i = GetNowSkinNumber();
        skinControl.JumpTo(i);
        skinScroller.RefreshActive();
        SkinDragEnd(i);
    }

    public void UpgradeClick()
    {
        UITween.HideTween("PaintBanner");
        UITween.HideTween("WheelBanner");
        UITween.HideTween("SkinBanner");
        UITween.HideTween("BuyCarBanner");
        UITween.ShowTween("UpgardeBanner");

        paintButton.SetChoosed(false);
        wheelButton.SetChoosed(false);
        skinButton.SetChoosed(false);
        upgredeButton.SetChoosed(true);
        buyCarButton.SetChoosed(false);

        // The upgrade and buy-car tabs also close the WatchAdToUnlockItem info.
        WatchAdToUnlockItem.CloseInfo();
    }

    public void BuyCarClick()
    {
        UITween.HideTween("PaintBanner");
        UITween.HideTween("WheelBanner");
        UITween.HideTween("SkinBanner");
        UITween.ShowTween("BuyCarBanner");
        UITween.HideTween("UpgardeBanner");

        paintButton.SetChoosed(false);
        wheelButton.SetChoosed(false);
        skinButton.SetChoosed(false);
        upgredeButton.SetChoosed(false);
        buyCarButton.SetChoosed(true);

        //update cars
        FreashPage();
        WatchAdToUnlockItem.CloseInfo();
    }

    public void firstPurchaseReward()
    {
        // Unlocks only the first car in the list and does not redraw the page.
        cars[0].isunlcok = true;
    }
}
