using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// A button whose reward follows a watched reward ad: the ad car's unlock, the win's double reward.
public class RewardAdButton : SDKComponent
{
    public UnityEvent onRewarded = new UnityEvent();

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(Click);
    }

    public void Click()
    {
        SDKManager.Instance().WatchRewardAd(this);
    }

    public override void OnRewardAdCompleted()
    {
        onRewarded.Invoke();
    }
}
