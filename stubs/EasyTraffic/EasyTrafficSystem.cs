// Stand-in for Easy Traffic System (traffic): its child transforms are the road points; it keeps where the player's
// car last was on the road.
using UnityEngine;

public class EasyTrafficSystem : MonoBehaviour
{
	public bool canUse;
	public Vector3 oldCarPosition, oldCarAngle;

	void Update()
	{
		RCCCarControllerV2 car = FindObjectOfType<RCCCarControllerV2>();
		if (!canUse || car == null || transform.childCount == 0) return;
		Transform near = transform.GetChild(0);
		for (int i = 1; i < transform.childCount; i++)
			if (Vector3.Distance(transform.GetChild(i).position, car.transform.position) < Vector3.Distance(near.position, car.transform.position))
				near = transform.GetChild(i);
		oldCarPosition = near.position;
		oldCarAngle = car.transform.eulerAngles;
	}
}
