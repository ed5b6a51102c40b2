// Stand-in for Realistic Car Controller (car physics).
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public float speed;
	public bool canControl = true;

	public bool DriveTo(Vector3 pos)
	{
		if (!canControl)
		{
			Debug.Log(name + " can't be driven now");
			return false;
		}
		transform.position = pos;
		speed = 0;
		return true;
	}
}
