/*
 * A view of an unlock record by Key. Its purchase id, coin price, icon, price string and type are
 * read-only. bought is read and written through GDEDataManager.
 */
namespace GameDataEditor
{
    public class GDEUnlockItemData
    {
        public string Key { get; }
        public GDEUnlockItemData(string key) { Key = key; }

        public string purchaseId => GDEDataManager.GetString(Key, "purchaseId");
        /// <summary>
        /// GarageRedShow treats a coin price of 0 or less as not buyable with coins.
        /// </summary>
        public int coin => GDEDataManager.GetInt(Key, "coin");
        public string firstPurchaseIcon => GDEDataManager.GetString(Key, "firstPurchaseIcon");
        public string usd => GDEDataManager.GetString(Key, "usd");
        public GDEUnlockTypeData unlockType => new GDEUnlockTypeData(GDEDataManager.GetString(Key, "unlockType"));
        /// <summary>
        /// FirstPurchaseSingleton watches this flag and hands out its reward when it turns true.
        /// </summary>
        public bool bought { get => GDEDataManager.GetBool(Key, "bought"); set => GDEDataManager.SetBool(Key, "bought", value); }
    }
}
