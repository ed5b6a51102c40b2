using UnityEngine;

// The sandbox levels (Level/Level_SandBoxMode_<map>): the bus stops along each map's road, the bus waiting at the
// first. `driveto <Station>Stop` stops the bus inside that stop's park areas.
public static class SandboxPrefabs
{
    public static void Register()
    {
        Host.RegisterPrefab("Level/Level_SandBoxMode_scene1", () => Level("Harbour", 50, 0, "Market", 100, 50, "Museum", 50, 100, "Park", 0, 50));
        Host.RegisterPrefab("Level/Level_SandBoxMode_scene2", () => Level("Airport", 100, 0, "Stadium", 100, 100, "Library", 0, 100));
    }

    // Each stop: station name, x, z.
    static GameObject Level(params object[] stops)
    {
        Kit.Begin();
        GameObject level = Kit.Obj("Level_SandBoxMode");
        level.AddComponent<EasyPrefabNode>();
        level.AddComponent<BusMissionManage>();
        Kit.Add<SetCarPositionNode>("StartPoint", level.transform).transform.position = new Vector3((int)stops[1], 0, (int)stops[2]);
        for (int i = 0; i < stops.Length; i += 3)
            Stop(level.transform, (string)stops[i], new Vector3((int)stops[i + 1], 0, (int)stops[i + 2]));
        return level;
    }

    static void Stop(Transform level, string station, Vector3 at)
    {
        BusMissionItem stop = Kit.Add<BusMissionItem>("Stop" + station, level);
        stop.transform.position = at;
        stop.stationName = station;
        stop.busStation = Kit.Obj(station + "Station", stop.transform);
        stop.bestCarPosition = Kit.Obj(station + "Stop", stop.transform).transform;
        stop.inSceneUIPosition = Kit.Obj(station + "UI", stop.transform).transform;
        stop.inSceneUIPosition.localPosition = new Vector3(0, 4, 0);
        stop.getOnBusNodePrefab = Node<GetOnBusNode>(station + "GetOn", stop.transform);
        stop.getOffBusNodePrefab = Node<GetOffBusNode>(station + "GetOff", stop.transform);
    }

    // A boarding or drop-off node on the stop, its park area a box around it.
    static GameObject Node<T>(string name, Transform stop) where T : MissionNode
    {
        T node = Kit.Add<T>(name, stop, false);
        node.parkAre = Kit.Add<ParkArea>(name + "Area", node.transform, false);
        node.parkAre.gameObject.AddComponent<BoxCollider>().size = new Vector3(12, 8, 12);
        return node.gameObject;
    }
}
