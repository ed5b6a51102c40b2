/*
 * Shows a message for showTime seconds, green on success and red otherwise. A new message cancels
 * the pending hide and restarts the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionInfoUI : MonoBehaviour
{
    public Text infoText;
    public float showTime = 2f;

    public void ShowInfo(string info, bool issuccess)
    {
        infoText.text = info;
        infoText.color = issuccess ? Color.green : Color.red;
        gameObject.SetActive(true);
        CancelInvoke();
        Invoke("Hide", showTime);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
