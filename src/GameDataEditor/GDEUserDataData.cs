/*
 * A view of the user record by Key: scene name, current level, current car key and coin count.
 * Each is read and written through GDEDataManager when used.
 */
namespace GameDataEditor
{
    public class GDEUserDataData
    {
        public string Key { get; }
        public GDEUserDataData(string key) { Key = key; }

        public string nowScene { get => GDEDataManager.GetString(Key, "nowScene"); set => GDEDataManager.SetString(Key, "nowScene", value); }
        public int nowlevel { get => GDEDataManager.GetInt(Key, "nowlevel"); set => GDEDataManager.SetInt(Key, "nowlevel", value); }
        /// <summary>
        /// Stores a car key, which GarageRedShow turns into a GDECarData.
        /// </summary>
        public string nowcar { get => GDEDataManager.GetString(Key, "nowcar"); set => GDEDataManager.SetString(Key, "nowcar", value); }
        public int money { get => GDEDataManager.GetInt(Key, "money"); set => GDEDataManager.SetInt(Key, "money", value); }
    }
}
