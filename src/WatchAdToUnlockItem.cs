/*
 * ShowInfo keeps the item and opens the panel of the last instance to run Awake. A completed
 * reward ad marks that item unlocked, closes the panel, plays Buy and posts FreashPage.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using GameDataEditor;

public class WatchAdToUnlockItem : SDKComponent
{
    static WatchAdToUnlockItem single;
    public GameObject panel;
    GDEItemData item;

    void Awake()
    {
        single = this;
    }

    public static void ShowInfo(GDEItemData data)
    {
        single.item = data;
        single.panel.SetActive(true);
    }

    public static void CloseInfo()
    {
        single.panel.SetActive(false);
    }

    public void WatchAd()
    {
        SDKManager.Instance().WatchRewardAd(this);
    }

    public override void OnRewardAdCompleted()
    {
        item.isunlcok = true;
        CloseInfo();
        MasterAudio.PlaySound("Buy");
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPage");
    }
}
