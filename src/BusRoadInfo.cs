/*
 * Counts the passengers on the bus and runs the timed walk on or off. Walk starts a timer and
 * shows the skip button. SkipWalk ends the walk early or on time, applies the count change and
 * calls the stored callback.
 */
using System;
using UnityEngine;

public class BusRoadInfo : MonoBehaviour
{
    public int peopleCount;
    public int totalMissionPeopleCount;
    public float walkTimeOnePeople = 0.3f;
    int walkPeople;
    Action walkOver;

    public string PeopleInfoStr
    {
        get { return peopleCount.ToString(); }
    }

    void Start()
    {
        if (ModeInfo.GetSington().gameMode == NowGameMode.SandBoxMode)
            peopleCount = MultiSceneManage.GetSingle().nowScene.nowPeopleNumber;
    }

    // people > 0 get on, < 0 get off, one after another; the skip button ends the walk
    public void Walk(int people, Action over)
    {
        walkPeople = people;
        walkOver = over;
        CarParkGameRule.single.ToggleSkipButton(true);
        // The walk lasts one step per person. For example, -5 people at 0.3 s each comes to 1.5 s.
        Invoke("SkipWalk", Mathf.Abs(people) * walkTimeOnePeople);
    }

    public void SkipWalk()
    {
        // The guard makes the timer and a button press apply the count only once between them.
        if (walkOver == null)
            return;
        CancelInvoke();
        CarParkGameRule.single.ToggleSkipButton(false);
        peopleCount += walkPeople;
        Action over = walkOver;
        // The callback is cleared before it runs, so it can start another Walk without losing that
        // walk's callback.
        walkOver = null;
        over();
    }
}
