/*
 * Shows a price and keeps two callbacks. The coin button runs yes at once; watchOk runs only when
 * SDKManager reports the reward ad completed.
 */
using System;
using UnityEngine.UI;

public class NewUnlockItem : SDKComponent
{
    public Text moneyText;
    Action yes, watchOk;

    public void SetMoneyButton(string money, Action yes, Action watchOk)
    {
        moneyText.text = money;
        this.yes = yes;
        this.watchOk = watchOk;
        gameObject.SetActive(true);
    }

    public void HideButton()
    {
        gameObject.SetActive(false);
    }

    public void CoinClick()
    {
        yes();
    }

    public void WatchAdClick()
    {
        SDKManager.Instance().WatchRewardAd(this);
    }

    public override void OnRewardAdCompleted()
    {
        watchOk();
    }
}
