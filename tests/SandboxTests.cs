/*
 * Plays the sandbox bus-stop missions through the example host. Each test starts on fresh saved
 * data, follows the enter menu path, then clicks, drives and waits. It checks the live mission,
 * map, rule and UI singletons, which the static properties re-read on each access. Baselines such
 * as money, passengers or ad count are read before an action, so the assertions compare deltas.
 */
using System.Linq;
using GameDataEditor;
using UnityEngine;
using Xunit;

// The sandbox bus-stop missions, played from the Garage (scene1 stops: Harbour, Market, Museum, Park).
public class SandboxTests
{
    /// <summary>
    /// Menu path into the sandbox; the closing 2.5 second wait comes before any check on the loaded
    /// round.
    /// </summary>
    static string[] enter = { "click PlayButton", "click SandBoxMode", "click MapPlay", "wait 2.5" };

    static BusMissionManage Trip => BusMissionManage.single;
    static SceneItem Map => MultiSceneManage.GetSingle().nowScene;
    static CarParkGameRule Rule => CarParkGameRule.single;
    static CarParkUICtrl Ui => Rule.uiCtrl;
    static int Ads => SDKManager.Instance().interstitialCount;
    static int Money => Main.Sington().GetUserData().money;

    /// <summary>
    /// Fails the test at the first command whose output contains error:, before later assertions
    /// can mislead.
    /// </summary>
    static string Do(params string[] commands)
    {
        string o = Play.Then(commands);
        Assert.DoesNotContain("error:", o);
        return o;
    }

    /// <summary>
    /// The empty output of Play.Start is joined to the rest, so the text returned can be searched
    /// for show lines.
    /// </summary>
    static string Enter(params string[] then) => Play.Start() + Do(enter.Concat(then).ToArray());

    // the working copy of a stop's node
    static T Node<T>(string name) => GameObject.Find(name + "(Clone)").GetComponent<T>();

    // engine on, onto the stop, doors open, walk skipped, doors closed
    static void DropOffAt(string stop)
    {
        Do("click EngineButton", "wait 1.5", "driveto " + stop, "wait 0.2");
        Assert.True(Ui.openDoorButton.activeSelf);
        Do("click OpenDoorButton", "wait 0.6");
        Assert.True(Ui.skipWalkingAnimationButton.gameObject.activeSelf);
        Do("click SkipButton", "wait 0.5", "click CloseDoorButton", "wait 0.6");
    }

    /// <summary>
    /// Checks the selection state at a stop: the panel is visible and attached to that stop's
    /// in-scene UI position, and the follow camera is on the UI camera.
    /// </summary>
    static void SelectionAt(MissionItem stop)
    {
        Assert.True(Ui.sceneSelectPanel.gameObject.activeInHierarchy);
        Assert.Same(((BusMissionItem)stop).inSceneUIPosition, Ui.sceneSelectPanel.parent);
        Assert.Equal("UiCamera", Rule.followCamera.nowFollowData.name);
    }

    /// <summary>
    /// Registered under DoMissionReset, the name of its method; the drop-off test adds it after the
    /// trip began and expects exactly one post.
    /// </summary>
    class Spy : MonoBehaviour
    {
        public int posts;
        void DoMissionReset(NotificationCenter.Notification n) => posts++;
    }

    [Fact]
    public void FirstStopShowsSelectionMapAndWaitingPassengers()
    {
        int ads = Ads;
        string shown = Enter("show");
        SelectionAt(Trip.missions[0]);
        Assert.Equal(ads, Ads);
        // Four nodes for the four stops; node 0, the current stop, cannot be picked, and this
        // first selection shows no interstitial.
        Assert.Equal(4, MapSelectCreater.single.nodes.Count);
        Assert.Contains("MapNodeName: Park", shown);
        Assert.Contains("Station: Market", shown);
        Assert.False(MapSelectCreater.single.nodes[0].interactable);
        Assert.InRange(Node<GetOnBusNode>("HarbourGetOn").waitPeopleCount, 6, 11);
    }

    [Fact]
    public void GoBoardsAndSetsOffForTheChosenStop()
    {
        // MapNode2 is Museum; waiting people are read before Go, and all of them board.
        Enter("click MapNode2");
        int people = Node<GetOnBusNode>("HarbourGetOn").waitPeopleCount;
        Do("click GoButton", "wait 4");
        Assert.Equal(2, Map.nextMissionIndex);
        Assert.Equal(people, Map.nowPeopleNumber);
        Assert.Equal(people, Rule.busRoadInfo.peopleCount);
        Assert.True(Ui.gameUIControl.All(o => o.activeSelf) && Ui.enginStarButton.activeSelf);
        Assert.NotNull(Node<GetOnBusNode>("MuseumGetOn"));
        Assert.True(Node<GetOffBusNode>("MuseumGetOff").parkAre.gameObject.activeSelf);
        Transform museum = Trip.missions[2].transform;
        Assert.Contains(museum, Rule.ingameMission.mainTarget);
        // the mini map's route: from the bus marker to the stop
        var dots = TrafficNavigation.GetInstance().targetNavigationList.Single().mapNavigation.dotItems.Select(d => (RectTransform)d.transform);
        var map = Rule.minimap;
        Assert.Same(map.busMarker.parent, dots.First().parent);
        Assert.Equal(map.busMarker.anchoredPosition, dots.First().anchoredPosition);
        Assert.Equal(map.MapPoint(museum.position), dots.Last().anchoredPosition);
    }

    [Fact]
    public void DropOffPaysThePassengersAndOpensTheSelectionAgain()
    {
        Enter("click MapNode2", "click GoButton", "wait 4");
        var spy = new GameObject("Spy").AddComponent<Spy>();
        NotificationCenter.DefaultCenter.AddObserver(spy, "DoMissionReset");
        int people = Map.nowPeopleNumber, money = Money, ads = Ads, rates = RatemeLevelHandler.PlayedLevelCount();
        DropOffAt("MuseumStop");
        Assert.Equal(people, Trip.getOffpassengeNumber);
        Assert.Equal(0, Map.nowPeopleNumber);
        Assert.Equal(2, Map.nowMissionIndex);
        Assert.Equal(GameObject.Find("MuseumStop").transform.position, Map.oldCarPosition());
        Assert.Equal(1, spy.posts);
        Assert.Null(GameObject.Find("HarbourGetOn(Clone)"));
        string shown = Do("show");
        // Each passenger pays 100: eight riders show x8 and 800, and the money only rises after
        // the two-second wait, together with one interstitial.
        Assert.Contains("DropOffCount: x" + people, shown);
        Assert.Contains("DropOffReward: " + people * 100, shown);
        Do("wait 2");
        Assert.Equal(money + people * 100, Money);
        Assert.Equal(rates + 1, RatemeLevelHandler.PlayedLevelCount());
        SelectionAt(Trip.missions[2]);
        Assert.Equal(ads + 1, Ads);
        Assert.NotNull(GameObject.Find("FreeTips(Clone)"));
    }

    [Fact]
    public void ARoundStartedWithATripUnderWayResumesIt()
    {
        Enter("click MapNode3", "click GoButton", "wait 4");
        int people = Map.nowPeopleNumber;
        // Restart reuses the saved data: the Park trip resumes in GetOff with the same riders and
        // no selection, and it pays as usual.
        Play.Restart(enter);
        Assert.Equal(MissionState.GetOff, Trip.nowMissionState);
        Assert.False(Ui.sceneSelectPanel.gameObject.activeInHierarchy || Ui.missionUiControl.gameObject.activeSelf);
        Assert.NotNull(Node<GetOnBusNode>("ParkGetOn"));
        Assert.True(Node<GetOffBusNode>("ParkGetOff").parkAre.gameObject.activeSelf);
        Assert.Equal(people, Rule.busRoadInfo.peopleCount);
        Assert.True(Ui.enginStarButton.activeSelf);
        int money = Money;
        DropOffAt("ParkStop");
        Assert.Equal(people, Trip.getOffpassengeNumber);
        Assert.Equal(3, Map.nowMissionIndex);
        Do("wait 2");
        Assert.Equal(money + people * 100, Money);
        SelectionAt(Trip.missions[3]);
    }

    [Fact]
    public void GarageBadgeShowsWhenTheCoinsBuyACarOrTheUpgrade()
    {
        Play.Start();
        Main.Sington().GetUserData().money = 150;
        Do(enter);
        GarageRedShow badge = Ui.GetComponent<GarageRedShow>();
        // Sets the money, refreshes the badge by hand and reports whether its red mark shows: 150
        // no, 250 yes, but not once bus1 is level 10, while 3000 is enough.
        System.Func<int, bool> red = m => { Main.Sington().GetUserData().money = m; badge.FreshState(); return badge.red.activeInHierarchy; };
        Assert.False(badge.red.activeInHierarchy);
        Assert.True(red(250));
        new GDECarData("bus1").nowLevel = 10;
        Assert.False(red(250));
        Assert.True(red(3000));
    }

    // from the last stop the default next one wraps; a saved next stop without passengers is no trip
    [Fact]
    public void MissionIndexAdvancesAndWraps()
    {
        Play.Start();
        // Written after Start, so fresh data holds stop 3 as current and 2 as next; the offered
        // station is still Harbour, index 0.
        PlayerPrefs.SetInt("scene1_NowMission", 3);
        PlayerPrefs.SetInt("scene1_NextMission", 2);
        string shown = Do(enter) + Do("show");
        SelectionAt(Trip.missions[3]);
        Assert.Contains("Station: Harbour", shown);
        Do("click GoButton", "wait 4");
        Assert.Equal(0, Map.nextMissionIndex);
        DropOffAt("HarbourStop");
        Assert.Equal(0, Map.nowMissionIndex);
        // After the Harbour drop-off, stop 3 is previous and the next selection offers Market.
        Assert.Same(Trip.missions[3], Trip.previousMission);
        Assert.Contains("Station: Market", Do("wait 2", "click ChooseStopButton", "wait 0.2", "show"));
    }

    [Fact]
    public void ProgressIsKeptPerMap()
    {
        Enter("click MapNode1", "click GoButton", "wait 4");
        int people = Map.nowPeopleNumber;
        // Restart picks scene2, which begins at its first stop, while scene1's Market riders stay
        // saved under its scene1-prefixed key.
        Play.Restart("click PlayButton", "click SandBoxMode", "click Scene2", "click MapPlay", "wait 2.5");
        Assert.Equal("scene2", Map.sceneName);
        SelectionAt(Trip.missions[0]);
        Assert.Equal(people, PlayerPrefs.GetInt("scene1_nowPeopleNumber"));
    }
}
