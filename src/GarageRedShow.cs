using GameDataEditor;
using UnityEngine;

// The garage button's badge: on while the coins would buy a locked car or the current car's upgrade.
public class GarageRedShow : MonoBehaviour
{
    public GameObject red;

    public void FreshState()
    {
        int money = Main.Sington().GetUserData().money;
        GDECarData car = new GDECarData(Main.Sington().GetUserData().nowcar);
        bool show = car.nowLevel < 10 && money >= car.upDateMoney;
        foreach (string key in Main.Sington().GetKeysBySchema("Car"))
        {
            car = new GDECarData(key);
            show |= !car.isunlcok && car.unLockItem.coin > 0 && money >= car.unLockItem.coin;
        }
        red.SetActive(show);
    }
}
