/*
 * Tells whether today is a new day by comparing a stored yyyy-MM-dd local date with today's date.
 * Open stores today's date and shows the window.
 */
using System;
using UnityEngine;

public class DailyBonusControl : MonoBehaviour
{
    static string Today()
    {
        return DateTime.Now.ToString("yyyy-MM-dd");
    }

    public static bool TodayIsFirstEnterGame()
    {
        // The empty default never equals a formatted date, so this is true before the first Open.
        return PlayerPrefs.GetString("DailyEnterDay", "") != Today();
    }

    public void Open()
    {
        PlayerPrefs.SetString("DailyEnterDay", Today());
        gameObject.SetActive(true);
    }
}
