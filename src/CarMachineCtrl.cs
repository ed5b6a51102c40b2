/*
 * Only holds a reference to a CarControlUI and has no logic of its own.
 */
using UnityEngine;

public class CarMachineCtrl : MonoBehaviour
{
    public CarControlUI carControlUi;
}
