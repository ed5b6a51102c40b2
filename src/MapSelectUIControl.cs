using UnityEngine;

// The mission map panel; its background is turned off and on around the blur when the map opens.
public class MapSelectUIControl : MonoBehaviour
{
    public GameObject bgObj;
}
