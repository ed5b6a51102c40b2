/*
 * Holds only the key of an unlock-type record and reads none of its fields.
 */
namespace GameDataEditor
{
    public class GDEUnlockTypeData
    {
        public string Key { get; }
        public GDEUnlockTypeData(string key) { Key = key; }
    }
}
