/*
 * A typed view of one level record by Key. The lock state, star count and three mission flags can
 * be written. The time, the three g*st values, money and exmoney are read-only. Every property
 * reads or writes GDEDataManager when used, so nothing is cached.
 */
namespace GameDataEditor
{
    public class GDELevelDataData
    {
        public string Key { get; }
        public GDELevelDataData(string key) { Key = key; }

        public bool isunlock { get => GDEDataManager.GetBool(Key, "isunlock"); set => GDEDataManager.SetBool(Key, "isunlock", value); }
        /// <summary>
        /// Read and written straight through with no checks, so any integer can be stored.
        /// </summary>
        public int nowStars { get => GDEDataManager.GetInt(Key, "nowStars"); set => GDEDataManager.SetInt(Key, "nowStars", value); }
        public float Time => GDEDataManager.GetFloat(Key, "Time");
        public float g1st => GDEDataManager.GetFloat(Key, "g1st");
        public float g2st => GDEDataManager.GetFloat(Key, "g2st");
        public float g3st => GDEDataManager.GetFloat(Key, "g3st");
        public int money => GDEDataManager.GetInt(Key, "money");
        public int exmoney => GDEDataManager.GetInt(Key, "exmoney");
        public bool mission1Completed { get => GDEDataManager.GetBool(Key, "mission1Completed"); set => GDEDataManager.SetBool(Key, "mission1Completed", value); }
        public bool mission2Completed { get => GDEDataManager.GetBool(Key, "mission2Completed"); set => GDEDataManager.SetBool(Key, "mission2Completed", value); }
        public bool mission3Completed { get => GDEDataManager.GetBool(Key, "mission3Completed"); set => GDEDataManager.SetBool(Key, "mission3Completed", value); }
    }
}
