using System;
using UnityEngine;

public class DailyBonusControl : MonoBehaviour
{
    public int bonus = 200;

    static string Today()
    {
        return DateTime.Now.ToString("yyyy-MM-dd");
    }

    public static bool TodayIsFirstEnterGame()
    {
        return PlayerPrefs.GetString("DailyEnterDay", "") != Today();
    }

    public void Open()
    {
        PlayerPrefs.SetString("DailyEnterDay", Today());
        gameObject.SetActive(true);
    }

    public void Claim()
    {
        if (PlayerPrefs.GetString("DailyBonusDay", "") != Today())
        {
            PlayerPrefs.SetString("DailyBonusDay", Today());
            Main.EarnMoney(bonus, false);
        }
        gameObject.SetActive(false);
    }
}
