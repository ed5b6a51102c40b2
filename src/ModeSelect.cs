/*
 * Stores the clicked mode in ModeInfo and hides this panel. Level mode then opens the level list;
 * free and sandbox mode open the map choice.
 */
using UnityEngine;

public class ModeSelect : MonoBehaviour
{
    public GameObject mapSelect;
    public LevelAndScenePanelControl levelSelect;

    public void TogglePanel(bool flag)
    {
        gameObject.SetActive(flag);
    }

    public void SandBoxClick()
    {
        Choose(NowGameMode.SandBoxMode);
    }

    public void FreeClick()
    {
        Choose(NowGameMode.FreeMode);
    }

    public void LevelClick()
    {
        Choose(NowGameMode.LevelMode);
    }

    void Choose(NowGameMode mode)
    {
        ModeInfo.GetSington().gameMode = mode;
        TogglePanel(false);
        if (mode == NowGameMode.LevelMode)
            levelSelect.Show();
        else
            mapSelect.SetActive(true);
    }
}
