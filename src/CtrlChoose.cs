/*
 * Lets the player choose a driving control scheme: buttons, steering wheel or tilt. The choice is
 * saved under the PlayerPrefs key "CtrlType", its marker in yess is shown, and the index is passed
 * to a CarControlUI, found in the scene if none is assigned.
 */
using UnityEngine;

public class CtrlChoose : MonoBehaviour {
    public enum CtrlType
    {
        Buttons,
        SteeringWheel,
        Tilt
    }

    public CtrlType nowType;
    public GameObject[] yess;
    public int nowChoose;
    public CarControlUI crControlUI;

    void Start()
    {
        nowChoose = PlayerPrefs.GetInt("CtrlType", 0);
        Freash();
    }

    void Freash()
    {
        for (int i = 0; i < yess.Length; i++)
        {

            yess[i].SetActive(false);

        }
        // The saved index must be lower than yess.Length.
        yess[nowChoose].SetActive(true);
        if(crControlUI == null)
        {
            crControlUI = FindObjectOfType<CarControlUI>();
        }
        if (crControlUI != null)
        {
            crControlUI.ChangeCtrl(PlayerPrefs.GetInt("CtrlType", 0));
        }
    }

    public void Choose1()
    {
        Choose(0);
    }
    public void Choose2()
    {
        Choose(1);
    }
    public void Choose3()
    {
        Choose(2);
    }
    
    public void Choose(int id)
    {
          nowChoose = id;
          PlayerPrefs.SetInt("CtrlType",nowChoose);
          nowType = (CtrlType)id;
          Freash();
    }

    public void ChooseClicked()
    {
        // Wraps around the markers; for example, with three markers the index goes 2 → 0.
        nowChoose = (nowChoose + 1)%yess.Length;
        PlayerPrefs.SetInt("CtrlType", nowChoose);
        nowType = (CtrlType)nowChoose;
        Freash();
    }
}
