/*
 * Gives each MissionItem under the level an index by its order in the hierarchy, and tracks the
 * trip's current, next and previous stop. The trip position is saved as indices in the current
 * SceneItem. InitMissionItemId must run first, because every other call reads the missions list or
 * the now and next stops. FillNextMission only chooses the next stop. FreshNextMission saves it.
 * FreshNowMission makes the next stop the current one and saves that.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The sandbox trip of the level: the stop the bus is at (now), the chosen next stop, the one before, and the
// trip state, kept in the map's saved progress (SceneItem).
public class BusMissionManage : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points to the most recently woken instance.
    /// </summary>
    public static BusMissionManage single;
    public List<MissionItem> missions = new List<MissionItem>();
    public MissionItem nowMission;
    public MissionItem nextMission;
    public MissionItem previousMission;
    public MissionState nowMissionState;
    public int getOffpassengeNumber;

    void Awake()
    {
        single = this;
    }

    public void InitMissionItemId()
    {
        // Inactive children are included too. Their order in the hierarchy fixes each missionId.
        missions = new List<MissionItem>(GetComponentsInChildren<MissionItem>(true));
        for (int i = 0; i < missions.Count; i++)
        {
            missions[i].missionId = i;
            missions[i].nodeName = missions[i].name;
            missions[i].GetExData();
            missions[i].MissionInit();
        }
        SceneItem scene = MultiSceneManage.GetSingle().nowScene;
        // The saved index must be in range for this level's stops. If it is not, the list indexer
        // throws.
        nowMission = missions[scene.nowMissionIndex];
        // Passengers on board: a trip to the saved next stop is under way.
        if (scene.nowPeopleNumber > 0)
        {
            nextMission = missions[scene.nextMissionIndex];
            nowMissionState = MissionState.GetOff;
        }
        else
        {
            // With no passengers on board, next equals now until FillNextMission picks another
            // stop.
            nextMission = nowMission;
            nowMissionState = MissionState.PreStart;
        }
    }

    public void FillNextMission(int missionNum)
    {
        // Nothing is saved here. The choice reaches SceneItem only through FreshNextMission.
        nextMission = missions[missionNum];
    }

    public void FreshNextMission()
    {
        MultiSceneManage.GetSingle().nowScene.nextMissionIndex = nextMission.missionId;
    }

    public void FreshNowMission()
    {
        // previousMission must be taken before nowMission is overwritten, or the stop just left
        // would be lost.
        previousMission = nowMission;
        nowMission = nextMission;
        MultiSceneManage.GetSingle().nowScene.nowMissionIndex = nowMission.missionId;
        nowMissionState = MissionState.PreStart;
    }

    public void NowMissionStartWaitGetOn()
    {
        ((BusMissionItem)nowMission).WaitStartGetOn();
    }

    public void NowMissionStartGetOn(Action callback, bool autoParkOK)
    {
        nowMissionState = MissionState.GetOn;
        ((BusMissionItem)nowMission).StartGetOn(callback, autoParkOK);
    }

    public void nextMissionStartWaitGetOn()
    {
        ((BusMissionItem)nextMission).WaitStartGetOn();
    }

    public void NextMissionStartGetOff(Action callback, bool autoParkOK)
    {
        // The state changes before the stop starts its drop-off, so it already reads GetOff during
        // that flow.
        nowMissionState = MissionState.GetOff;
        ((BusMissionItem)nextMission).StartGetOff(callback, autoParkOK);
    }
}
