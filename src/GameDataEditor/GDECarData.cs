/*
 * A typed view of one car record in GDEDataManager, found by Key. Every property reads or writes
 * the store at the moment it is used, so nothing is cached and a set takes effect at once. Linked
 * records (the unlock item, the paint, wheel and skin lists, and the now and temp selections) are
 * stored as keys. A getter wraps them in new data objects each time it is called.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
    public class GDECarData
    {
        public string Key { get; }
        public GDECarData(string key) { Key = key; }

        public string toshow => GDEDataManager.GetString(Key, "toshow");
        public bool isunlcok { get => GDEDataManager.GetBool(Key, "isunlcok"); set => GDEDataManager.SetBool(Key, "isunlcok", value); }
        /// <summary>
        /// Each access builds a new wrapper, so two reads give different objects for the same key.
        /// </summary>
        public GDEUnlockItemData unLockItem => new GDEUnlockItemData(GDEDataManager.GetString(Key, "unLockItem"));
        /// <summary>
        /// Each read builds a new list, so adding to or removing from it leaves the stored list
        /// unchanged.
        /// </summary>
        public List<GDEItemData> paint_list => List("paint_list");
        public List<GDEItemData> wheel_list => List("wheel_list");
        public List<GDEItemData> skin_list => List("skin_list");
        public GDEItemData nowpaint { get => Item("nowpaint"); set => SetItem("nowpaint", value); }
        public GDEItemData nowwheel { get => Item("nowwheel"); set => SetItem("nowwheel", value); }
        public GDEItemData nowskin { get => Item("nowskin"); set => SetItem("nowskin", value); }
        public GDEItemData temppaint { get => Item("temppaint"); set => SetItem("temppaint", value); }
        public GDEItemData tempwheel { get => Item("tempwheel"); set => SetItem("tempwheel", value); }
        public GDEItemData tempskin { get => Item("tempskin"); set => SetItem("tempskin", value); }
        /// <summary>
        /// nowLevel can be written. GarageRedShow compares it against 10.
        /// </summary>
        public int nowLevel { get => GDEDataManager.GetInt(Key, "nowLevel"); set => GDEDataManager.SetInt(Key, "nowLevel", value); }
        public int upDateMoney => GDEDataManager.GetInt(Key, "upDateMoney");
        public float speed => GDEDataManager.GetFloat(Key, "speed");
        public float speedAdd => GDEDataManager.GetFloat(Key, "speedAdd");
        public float handl => GDEDataManager.GetFloat(Key, "handl");
        public float handlAdd => GDEDataManager.GetFloat(Key, "handlAdd");
        public string fullUpdatekey => GDEDataManager.GetString(Key, "fullUpdatekey");

        GDEItemData Item(string field) { return new GDEItemData(GDEDataManager.GetString(Key, field)); }
        /// <summary>
        /// Only the item's key is stored, so a null value throws here.
        /// </summary>
        void SetItem(string field, GDEItemData value) { GDEDataManager.SetString(Key, field, value.Key); }

        /// <summary>
        /// Yields one wrapper per stored key, in stored order, with nothing checked against the
        /// store.
        /// </summary>
        List<GDEItemData> List(string field)
        {
            List<GDEItemData> l = new List<GDEItemData>();
            foreach (string k in GDEDataManager.GetStringList(Key, field))
                l.Add(new GDEItemData(k));
            return l;
        }
    }
}
