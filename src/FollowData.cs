/*
 * Named camera follow settings: an offset, a look offset and a shake flag.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowData
{
    public string name;
    public Vector3 offset;
    public Vector3 lookOffset;
    public bool useShake;

    public FollowData Clone()
    {
        // A memberwise copy is enough here, since the fields are Vector3 structs, a bool and an
        // immutable string.
        return (FollowData)MemberwiseClone();
    }
}
