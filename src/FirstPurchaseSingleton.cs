using UnityEngine;
using GameDataEditor;

public class FirstPurchaseSingleton : MonoBehaviour
{
    public static FirstPurchaseSingleton instance;
    public string shopKey = "shop1";
    public GameObject button;

    bool wasOpen;

    void Awake()
    {
        instance = this;
        wasOpen = CheckButtonState();
    }

    void Update()
    {
        bool open = CheckButtonState();
        // the pack just bought: its reward is the first car
        if (wasOpen && !open)
            Garage.garage.firstPurchaseReward();
        wasOpen = open;
    }

    // the offer stays open until its pack is bought
    public bool CheckButtonState()
    {
        bool open = !new GDEShopData(shopKey).unLockItem.bought;
        button.SetActive(open);
        return open;
    }
}
