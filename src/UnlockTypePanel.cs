/// <summary>
/// Puts a dollar sign before a USD price: "4.99" gives "$4.99".
/// </summary>
public class UnlockTypePanel
{
    public static string GetUsdPrice(string usd)
    {
        return "$" + usd;
    }
}
