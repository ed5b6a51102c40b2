/*
 * Repaints this bus model from the garage's current car on enable, at Start and on the
 * FreashPartyBusSurface notification. The body takes the paint colour, and only the wheel and skin
 * children named by the chosen keys stay active. Models other than the garage's current one are
 * left alone.
 */
using UnityEngine;
using GameDataEditor;

public class PartyBusSurface : MonoBehaviour
{
    public Renderer body;
    public Transform wheels;
    public Transform skins;

    void Awake()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface");
    }

    void OnEnable()
    {
        Paint();
    }

    void Start()
    {
        Paint();
    }

    void FreashPartyBusSurface(NotificationCenter.Notification note)
    {
        Paint();
    }

    // only the current car's model is painted, with that car's paint, wheel and skin
    void Paint()
    {
        Garage g = Garage.garage;
        if (g == null || g.carShows[g.nowCar] != gameObject)
            return;
        GDECarData car = g.GetNowCar();
        body.material.color = car.nowpaint.paintcolor;
        ShowChild(wheels, car.nowwheel.Key);
        ShowChild(skins, car.nowskin.Key);
    }

    static void ShowChild(Transform parent, string key)
    {
        for (int i = 0; i < parent.childCount; i++)
            parent.GetChild(i).gameObject.SetActive(parent.GetChild(i).name == key);
    }
}
