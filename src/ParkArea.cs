/*
 * Each frame, once the controllable player bus is slower than maxSpeed and its position is inside
 * this box, the area hides itself and tells the parent MissionNode. Hiding first stops Update, so
 * this fires once.
 */
using UnityEngine;

public class ParkArea : MonoBehaviour
{
    public float maxSpeed = 1f;

    void Update()
    {
        RCCCarControllerV2 car = CarParkGameRule.single.userCar;
        if (car != null && car.canControl && Mathf.Abs(car.speed) < maxSpeed && GetComponent<BoxCollider>().bounds.Contains(car.transform.position))
        {
            MissionNode node = GetComponentInParent<MissionNode>();
            gameObject.SetActive(false);
            node.Parked(CarParkGameRule.single.busRoadInfo);
        }
    }
}
