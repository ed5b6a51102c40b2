// The sandbox trip: waiting at a stop, boarding there, driving to the chosen stop to drop the passengers off.
public enum MissionState
{
    PreStart,
    GetOn,
    GetOff
}
