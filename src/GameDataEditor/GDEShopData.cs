/*
 * A read-only view of a shop record by Key: its icon name, hot flag and unlock item. The unlock
 * item is rebuilt from its stored key on each access.
 */
namespace GameDataEditor
{
    public class GDEShopData
    {
        public string Key { get; }
        public GDEShopData(string key) { Key = key; }

        public string icon => GDEDataManager.GetString(Key, "icon");
        public bool hotFlag => GDEDataManager.GetBool(Key, "hotFlag");
        public GDEUnlockItemData unLockItem => new GDEUnlockItemData(GDEDataManager.GetString(Key, "unLockItem"));
    }
}
