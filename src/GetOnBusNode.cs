/*
 * A boarding node. Parking runs the door flow, and its Transfer walks the waiting passengers onto
 * the bus.
 */
using System;

public class GetOnBusNode : MissionNode
{
    public bool haveBusStation;
    public int waitPeopleCount;

    public override void Parked(BusRoadInfo info)
    {
        DoorFlow(info);
    }

    protected override void Transfer(BusRoadInfo info, Action done)
    {
        info.Walk(waitPeopleCount, done);
        // The queue is emptied as soon as the walk starts, so a second transfer boards nobody.
        waitPeopleCount = 0;
    }
}
