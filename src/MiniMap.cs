using UnityEngine;

// The in-game mini map: places the bus marker at the bus's map point (world x/z scaled, plus centeroffset).
public class MiniMap : MonoBehaviour
{
    public Vector2 centeroffset;
    public float scale = 1;
    public RectTransform busMarker;

    public Vector2 MapPoint(Vector3 position)
    {
        return new Vector2(position.x, position.z) * scale + centeroffset;
    }

    void LateUpdate()
    {
        CarParkGameRule rule = CarParkGameRule.single;
        if (rule != null && rule.userCar != null)
            busMarker.anchoredPosition = MapPoint(rule.userCar.transform.position);
    }
}
