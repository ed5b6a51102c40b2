using UnityEngine;
using GameDataEditor;

public class FirstPurchaseSingleton : MonoBehaviour
{
    public static FirstPurchaseSingleton instance;
    public string shopKey = "shop1";
    public GameObject button;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        CheckButtonState();
    }

    // the offer stays open until its pack is bought
    public bool CheckButtonState()
    {
        bool open = !new GDEShopData(shopKey).unLockItem.bought;
        // the pack just bought: its reward is the first car
        if (!open && button.activeSelf && Garage.garage != null)
            Garage.garage.firstPurchaseReward();
        button.SetActive(open);
        return open;
    }
}
