using UnityEngine;

// The bus's control groups (buttons, wheel, tilt: CtrlChoose.CtrlType order); shows the saved choice.
public class CarControlUI : MonoBehaviour
{
    public GameObject[] ctrlGroups;

    void Awake()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashCtrl");
    }

    void OnEnable()
    {
        FreashCtrl(null);
    }

    void FreashCtrl(NotificationCenter.Notification note)
    {
        ChangeCtrl(PlayerPrefs.GetInt("CtrlType", 0));
    }

    public void ChangeCtrl(int type)
    {
        for (int i = 0; i < ctrlGroups.Length; i++)
            ctrlGroups[i].SetActive(i == type);
    }
}
