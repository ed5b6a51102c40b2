/*
 * A drop-off node. Parking runs MissionNode's door flow, whose Transfer walks passengers off the
 * bus and adds them to the trip total.
 */
using System;

public class GetOffBusNode : MissionNode
{
    // 0: everyone on board gets off
    public int peopleNumber;

    public override void Parked(BusRoadInfo info)
    {
        DoorFlow(info);
    }

    protected override void Transfer(BusRoadInfo info, Action done)
    {
        if (peopleNumber == 0)
            peopleNumber = info.peopleCount;
        info.totalMissionPeopleCount += peopleNumber;
        info.Walk(-peopleNumber, done);
    }
}
