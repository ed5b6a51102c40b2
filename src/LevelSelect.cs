using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

// The level select: icon i shows level i+1's lock or stars from the level data.
public class LevelSelect : MonoBehaviour
{
    public List<GameObject> levelList;

    void OnEnable()
    {
        for (int i = 0; i < levelList.Count; i++)
        {
            GDELevelDataData data = Main.Sington().GetNowLevelData(i + 1);
            LevelIcon icon = levelList[i].GetComponent<LevelIcon>();
            icon.level = i + 1;
            icon.starCount = data.nowStars;
            if (data.isunlock)
                icon.SetUnLock();
            else
                icon.SetLock();
        }
    }
}
