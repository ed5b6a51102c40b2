using UnityEngine;

// The loading scene, the two maps (each a SceneItem with its traffic and light, plus the effects placed on them)
// and the city that the maps add.
public static class MapScenes
{
    public static void Loading()
    {
        Kit.Begin();
        Kit.Add<Loading>("Loading");
    }

    public static void Map(string name)
    {
        Kit.Begin();
        SceneItem map = Kit.Add<SceneItem>(name);
        map.sceneName = name;
        map.traffic = Kit.Add<EasyTrafficSystem>("Traffic", map.transform);
        map.traffic.enabled = false;
        int[] road = { 0, 0, 50, 0, 100, 0, 100, 50, 100, 100, 50, 100, 0, 100, 0, 50 };
        for (int i = 0; i < road.Length; i += 2)
            Kit.Obj("RoadPoint" + i / 2, map.traffic.transform).transform.position = new Vector3(road[i], 0, road[i + 1]);
        map.directLight = Kit.Obj("DirectionalLight", map.transform).transform;
        Kit.Add<CityScene>("City", map.transform).sceneName = name;
        Kit.Obj("Door", map.transform).AddComponent<MeshRenderer>().gameObject.AddComponent<ColorDoor>();
        Kit.Obj("Blink", map.transform).AddComponent<MeshRenderer>().gameObject.AddComponent<MaterialColorBlink>();
        Kit.Obj("ParkLine", map.transform).AddComponent<MeshRenderer>().gameObject.AddComponent<ParkTextrues>();
    }

    public static void City()
    {
        Kit.Begin();
        Kit.Add<CityScene>("TwoCityScene").dontDestoy = true;
    }
}
