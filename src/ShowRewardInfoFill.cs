/*
 * The reward is the dropped-off passengers times the pay per passenger: 6 passengers at 5 each
 * show x6 and 30. The panel stays for showTime seconds on a DOTween delay, then hides and runs the
 * callback.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// The reward info after a drop-off: the passengers and their pay, paid through CarParkUICtrl.ShowReward.
public class ShowRewardInfoFill : MonoBehaviour
{
    public Text peopleText;
    public Text rewardText;
    public float showTime = 2;

    public void ShowInfo(Action callback)
    {
        int people = BusMissionManage.single.getOffpassengeNumber;
        int reward = people * CarParkGameRule.single.peopleRewardOnePeople;
        peopleText.text = "x" + people;
        rewardText.text = reward.ToString();
        gameObject.SetActive(true);
        CarParkGameRule.single.uiCtrl.ShowReward(reward);
        DOVirtual.DelayedCall(showTime, () =>
        {
            gameObject.SetActive(false);
            callback();
        });
    }
}
