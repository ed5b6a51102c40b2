/*
 * Switches the Image on this object between normalColor and selectColor, looking the Image up on
 * each call.
 */
using UnityEngine;
using UnityEngine.UI;

public class TwoStateButton : MonoBehaviour
{
    public string buttonName;
    public Color normalColor = Color.white;
    public Color selectColor = Color.green;

    public void ChangeToSelect()
    {
        GetComponent<Image>().color = selectColor;
    }

    public void ChangeToNormal()
    {
        GetComponent<Image>().color = normalColor;
    }
}
