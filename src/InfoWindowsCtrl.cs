/*
 * A single confirmation window reached through a static instance. AddInfo stores a target object
 * and a method name and shows the text. Yes hides the window and calls that method by name, and No
 * only hides it. A second AddInfo before an answer replaces the first request.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoWindowsCtrl : MonoBehaviour
{
    static InfoWindowsCtrl single;
    public GameObject window;
    public Text infoText;
    GameObject target;
    string yesMethod;

    void Awake()
    {
        single = this;
    }

    /// <summary>
    /// Needs an awake instance, or the static reference is null and this throws.
    /// </summary>
    public static void AddInfo(GameObject target, string info, string yesMethod)
    {
        single.target = target;
        single.yesMethod = yesMethod;
        single.infoText.text = info;
        single.window.SetActive(true);
    }

    public void Yes()
    {
        window.SetActive(false);
        // SendMessage with default options logs an error if no component on the target has the
        // named method.
        target.SendMessage(yesMethod);
    }

    public void No()
    {
        window.SetActive(false);
    }
}
