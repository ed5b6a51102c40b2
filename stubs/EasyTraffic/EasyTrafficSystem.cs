// Stand-in for Easy Traffic System (traffic).
using UnityEngine;

public class EasyTrafficSystem : MonoBehaviour
{
	public bool canUse;
	public Vector3 oldCarPosition, oldCarAngle;
}
