/*
 * Removes every SmoothFollow view with followData's name, then adds followData's Clone in their
 * place.
 */
using UnityEngine;

public class OverrideLanvozaCamera : MonoBehaviour
{
    public FollowData followData;

    public void OverrideTargetData(SmoothFollow follow)
    {
        follow.followDatas.RemoveAll(d => d.name == followData.name);
        follow.followDatas.Add(followData.Clone());
    }
}
