/*
 * Holds only the key of a scene record and reads none of its fields.
 */
namespace GameDataEditor
{
    public class GDESceneDataData
    {
        public string Key { get; }
        public GDESceneDataData(string key) { Key = key; }
    }
}
