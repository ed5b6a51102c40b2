/*
 * A typed view of one item record by Key. Every access reads its lock state, price, paint colour
 * or icon name from GDEDataManager, and only the lock state can be written.
 */
using UnityEngine;

namespace GameDataEditor
{
    public class GDEItemData
    {
        public string Key { get; }
        public GDEItemData(string key) { Key = key; }

        public bool isunlcok { get => GDEDataManager.GetBool(Key, "isunlcok"); set => GDEDataManager.SetBool(Key, "isunlcok", value); }
        public int money => GDEDataManager.GetInt(Key, "money");
        public Color paintcolor => GDEDataManager.GetColor(Key, "paintcolor");
        /// <summary>
        /// CarItemsView loads this name from Resources under "Icon/".
        /// </summary>
        public string icon => GDEDataManager.GetString(Key, "icon");
    }
}
