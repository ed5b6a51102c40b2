/*
 * Refreshes the money text from the user data every frame. The buttons open the daily spin or the
 * first-purchase window.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopBarW : MonoBehaviour
{
    public Text moneyText;
    public DailyBonusControl dailyBonus;
    public GameObject firstPurchaseWindow;

    void Update()
    {
        moneyText.text = Main.Sington().GetUserData().money.ToString();
    }

    public void OnDailySpinClick()
    {
        dailyBonus.Open();
    }

    public void OnFirstPuechaseClick()
    {
        firstPurchaseWindow.SetActive(true);
    }
}
