/*
 * Destroys the referenced panel, if it still exists.
 */
using UnityEngine;

public class OiShowlPanel : MonoBehaviour
{
    public GameObject showPanel;

    public void destroyOilShowPanel()
    {
        if (showPanel != null)
            Destroy(showPanel);
    }
}
