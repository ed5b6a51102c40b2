using UnityEngine;

public class CarBackCameraDeal : MonoBehaviour
{
    public bool useAngel;

    // the back views seen from 45 degrees above: as high as far behind
    public Vector3 Offset(FollowData data)
    {
        if (useAngel && data.name.StartsWith("CarBack"))
            return new Vector3(data.offset.x, -data.offset.z, data.offset.z);
        return data.offset;
    }
}
