/*
 * Each stop's button is placed by projecting the stop's world x/z through scale and centeroffset.
 * The nodes keep the order of BusMissionManage's missions, so a node index is a mission index.
 * Opening the panel or choosing a stop recolours the nodes and shows the stop name.
 * initMapPosition scrolls the content to the current stop.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The mission map: a node per stop, made on "createMissionMapNode"; clicking a node chooses the next stop
// (currentMissionNum), which CarParkUICtrl.goNextSationEvent then drives to.
public class MapSelectCreater : MonoBehaviour
{
    public static MapSelectCreater single;
    public Vector2 centeroffset;
    public float scale = 1;
    public int currentMissionNum;
    public GameObject nodePrefab;
    public RectTransform mapContent;
    public Text stationText;
    public List<Button> nodes = new List<Button>();

    void Awake()
    {
        single = this;
        NotificationCenter.DefaultCenter.AddObserver(this, "createMissionMapNode");
    }

    // only the sandbox level holds the stops
    void createMissionMapNode(NotificationCenter.Notification note)
    {
        if (BusMissionManage.single == null)
            return;
        List<MissionItem> missions = BusMissionManage.single.missions;
        for (int i = 0; i < missions.Count; i++)
        {
            GameObject node = Instantiate(nodePrefab);
            node.name = "MapNode" + i;
            node.transform.SetParent(mapContent, false);
            node.SetActive(true);
            ((RectTransform)node.transform).anchoredPosition = MapPoint(missions[i].transform.position);
            node.GetComponentInChildren<Text>().text = StationName(i);
            // Each node gets its own copy of i, because a for-loop variable is shared by every
            // lambda; without the copy, every button would pass missions.Count.
            int num = i;
            Button button = node.GetComponent<Button>();
            button.onClick.AddListener(() => ChooseMission(num));
            nodes.Add(button);
        }
    }

    public Vector2 MapPoint(Vector3 position)
    {
        // The world y is dropped. Example: with scale 2 and centeroffset (10, 0), world (3, 5, 4)
        // maps to (16, 8).
        return new Vector2(position.x, position.z) * scale + centeroffset;
    }

    string StationName(int num)
    {
        return (string)BusMissionManage.single.missions[num].exData["stationName"];
    }

    public void openInitMissionPanel()
    {
        // Defaults to the stop after the current one and wraps: with 5 nodes and current missionId
        // 4 the choice is 0. With no nodes, the modulo divides by zero.
        currentMissionNum = (BusMissionManage.single.nowMission.missionId + 1) % nodes.Count;
        refreshMiniMapPoint(false);
    }

    public void ChooseMission(int num)
    {
        currentMissionNum = num;
        refreshMiniMapPoint(false);
    }

    // Marks the stop the bus goes to: the chosen one, or with fromSave the saved next stop of a resumed trip.
    public void refreshMiniMapPoint(bool fromSave)
    {
        if (fromSave)
            currentMissionNum = BusMissionManage.single.nextMission.missionId;
        int now = BusMissionManage.single.nowMission.missionId;
        for (int i = 0; i < nodes.Count; i++)
        {
            // The current stop can't be chosen again; the chosen stop shows green and the others
            // white.
            nodes[i].interactable = i != now;
            nodes[i].GetComponent<Image>().color = i == currentMissionNum ? Color.green : Color.white;
        }
        stationText.text = StationName(currentMissionNum);
    }

    public void initMapPosition()
    {
        // The point is negated so that the current stop lands on the content's anchor, which
        // centres the map on it.
        mapContent.anchoredPosition = -MapPoint(BusMissionManage.single.nowMission.transform.position);
    }
}
