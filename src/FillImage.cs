/*
 * Passes a value to the fillAmount of the Image on this object. The Image clamps fillAmount to the
 * range 0 to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillImage : MonoBehaviour
{
    public void ChangeValue(float value)
    {
        GetComponent<Image>().fillAmount = value;
    }
}
