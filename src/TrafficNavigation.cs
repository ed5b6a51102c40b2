/*
 * Builds mini-map routes over a loop of road points, which are the traffic system's children in
 * order. Each route is drawn with copies of a dot template and a line template. The last object to
 * run Awake becomes the static instance. GetNearstPointTraffic reuses the nearest-point search to
 * give the closest road point and its distance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TrafficNavigation : MonoBehaviour
{
    static TrafficNavigation instance;
    public List<TargetNavigation> targetNavigationList = new List<TargetNavigation>();
    public MapNavigationPathConfigure mapNavigationPathConfigure = new MapNavigationPathConfigure();

    void Awake()
    {
        instance = this;
    }

    public static TrafficNavigation GetInstance()
    {
        return instance;
    }

    // the route: from, the road points (a loop) the shorter way between the ones nearest to from and to, to;
    // a dot at each, a line between
    public void AddNavigation(Transform from, Transform to, NavigationOption option)
    {
        Transform road = CarParkGameRule.single.trafficSystem.transform;
        int a = Nearest(road, from.position), b = Nearest(road, to.position);
        List<Vector3> path = new List<Vector3> { from.position };
        // A step of 1 walks forward and n-1 walks back, whichever way is no longer. With 10
        // points, a=8 and b=2 give 4 ≤ 5, so the path is 8, 9, 0, 1, 2. With a=2 and b=8 the
        // result is 6, so the path is 2, 1, 0, 9, 8.
        int n = road.childCount, step = (b - a + n) % n <= n / 2 ? 1 : n - 1;
        for (int i = a; ; i = (i + step) % n)
        {
            path.Add(road.GetChild(i).position);
            if (i == b)
                break;
        }
        path.Add(to.position);
        MapNavigation nav = new MapNavigation();
        for (int i = 0; i < path.Count; i++)
        {
            nav.dotItems.Add(Item(mapNavigationPathConfigure.dotItem, path[i], path[i]));
            if (i > 0)
                nav.straightItems.Add(Item(mapNavigationPathConfigure.straightItem, path[i - 1], path[i]));
        }
        targetNavigationList.Add(new TargetNavigation { mapNavigation = nav });
    }

    // beside its template, on the mini map's points: a dot at a, a line from a to b
    GameObject Item(GameObject prefab, Vector3 a, Vector3 b)
    {
        Vector2 pa = mapNavigationPathConfigure.map.MapPoint(a), d = mapNavigationPathConfigure.map.MapPoint(b) - pa;
        GameObject item = Instantiate(prefab);
        RectTransform t = (RectTransform)item.transform;
        t.SetParent(prefab.transform.parent, false);
        // The item sits at the segment's midpoint, turned to its angle and stretched along x to
        // its length, at least 1. For a dot, a equals b, so it sits at a with no turn and scale 1.
        t.anchoredPosition = pa + d * 0.5f;
        t.localRotation = Quaternion.Euler(new Vector3(0, 0, (float)(Math.Atan2(d.y, d.x) * 180 / Math.PI)));
        t.localScale = new Vector3(Mathf.Max(1, ((Vector3)d).magnitude), 1, 1);
        item.SetActive(true);
        return item;
    }

    static int Nearest(Transform road, Vector3 position)
    {
        int n = 0;
        for (int i = 1; i < road.childCount; i++)
        {
            // Ties keep the lower index.
            if (Vector3.Distance(road.GetChild(i).position, position) < Vector3.Distance(road.GetChild(n).position, position))
                n = i;
        }
        return n;
    }

    public static void GetNearstPointTraffic(Vector3 position, out Vector3 point, out float distance)
    {
        point = CarParkGameRule.single.trafficSystem.transform.GetChild(Nearest(CarParkGameRule.single.trafficSystem.transform, position)).position;
        distance = Vector3.Distance(point, position);
    }
}
