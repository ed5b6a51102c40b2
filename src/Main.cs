/*
 * Makes one shared Main on the first Sington call, which also loads the GameDataEditor data from
 * "gde_data". Main then wraps that data: the user record, a schema's keys, the raw dictionary, and
 * records built from those keys. The static money helper goes through Sington, so the data is
 * loaded before it is used.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;

public class Main
{
    static Main main;

    public static Main Sington()
    {
        if (main == null)
        {
            main = new Main();
            GDEDataManager.Init("gde_data");
        }
        return main;
    }

    public GDEUserDataData GetUserData()
    {
        return new GDEUserDataData("user");
    }

    public List<string> GetKeysBySchema(string schema)
    {
        return GDEDataManager.GetAllKeysBySchema(schema);
    }

    public Dictionary<string, object> GetGameDate()
    {
        return GDEDataManager.DataDictionary;
    }

    public GDELevelDataData GetNowLevelData(int level)
    {
        // Levels count from 1, so level 1 takes the first LevelData key; a level above the key
        // count throws.
        return new GDELevelDataData(GetKeysBySchema("LevelData")[level - 1]);
    }

    public List<T> GetAnyData<T>(string schema)
    {
        List<T> list = new List<T>();
        // T needs a public constructor that takes one string key, or Activator throws.
        foreach (string key in GetKeysBySchema(schema))
            list.Add((T)Activator.CreateInstance(typeof(T), key));
        return list;
    }

    public static void EarnMoney(int count, bool flag)
    {
        Sington().GetUserData().money += count;
    }

    public static void SellUnlockItems(GDEUnlockItemData item)
    {
        item.bought = true;
    }
}
