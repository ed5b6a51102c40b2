/*
 * Keeps the chosen flag and its mark's visibility in step; Awake takes the Button from this
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThreeStateButton : MonoBehaviour
{
    public Button _button;
    public GameObject choosedMark;
    public bool isChoosed;

    void Awake()
    {
        _button = GetComponent<Button>();
    }

    public void SetChoosed(bool flag)
    {
        isChoosed = flag;
        choosedMark.SetActive(flag);
    }
}
