using UnityEngine;

// One level's icon: its lock or its stars; a click plays the level when it is unlocked.
public class LevelIcon : MonoBehaviour
{
    public int level;
    public int starCount;
    public bool isLock;
    public GameObject lockObj;
    public GameObject[] stars;

    public void SetLock()
    {
        Show(true);
    }

    public void SetUnLock()
    {
        Show(false);
    }

    void Show(bool locked)
    {
        isLock = locked;
        lockObj.SetActive(locked);
        for (int i = 0; i < stars.Length; i++)
            stars[i].SetActive(!locked && i < starCount);
    }

    public void OnClick()
    {
        if (isLock)
            return;
        Main.Sington().GetUserData().nowlevel = level;
        ModeInfo.GetSington().gameMode = NowGameMode.LevelMode;
        Loading.LoadScene("ingame 3", "Loading");
    }
}
