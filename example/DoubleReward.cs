using UnityEngine;

// The double-reward button: a rewarded video first, then the passenger reward once more.
public class DoubleReward : SDKComponent
{
	public void Click()
	{
		SDKManager.Instance().WatchRewardAd(this);
	}

	public override void OnRewardAdCompleted()
	{
		CarParkGameRule.single.SuccessGetAdditionRewoard(gameObject);
	}
}
