using System;
using UnityEngine;

public class MissionNode : MonoBehaviour
{
    public Action completeEvent;
    public ParkArea parkAre;

    public virtual void MissionStart()
    {
        gameObject.SetActive(true);
        parkAre.gameObject.SetActive(true);
    }

    // the bus stands in the park area
    public virtual void Parked(BusRoadInfo info)
    {
        SetParkOK(info);
    }

    // parked: the passengers get on or off, then the node is done
    public void SetParkOK(BusRoadInfo info)
    {
        Transfer(info, Complete);
    }

    protected virtual void Transfer(BusRoadInfo info, Action done)
    {
        done();
    }

    protected void Complete()
    {
        if (completeEvent != null)
            completeEvent();
    }

    // park: the door button shows; opening lets the passengers walk, closing ends the node
    protected void DoorFlow(BusRoadInfo info)
    {
        CarParkGameRule rule = CarParkGameRule.single;
        rule.uiCtrl.stopCar();
        rule.CarControl = false;
        rule.uiCtrl.ToggleButton(rule.uiCtrl.openDoorButton, true);
        rule.openDoorAction = () =>
        {
            rule.ChangeGetOnBusCamera();
            Transfer(info, () =>
            {
                rule.uiCtrl.ToggleButton(rule.uiCtrl.closeDoorButton, true);
                rule.closeDoorAction = () =>
                {
                    rule.ResetCamera();
                    Complete();
                    rule.CarControl = true;
                };
            });
        };
    }
}
