/*
 * Tags a waiting spot at a bus stop with where it lies, defaulting to under the station.
 */
using UnityEngine;

public class BusStationPeoplePosition : MonoBehaviour {
    public enum PositionState
    {
        BesideSit,
        OnRoad,
        UnderStation
    }

    public PositionState state = PositionState.UnderStation;
}
