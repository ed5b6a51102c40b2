using UnityEngine;

// Scene change with a transition: type 0 at once, else after the black fade.
public static class ChangeScene
{
    public static void StartChange(string scene, int type)
    {
        if (type == 0)
            Application.LoadLevel(scene);
        else
            LPHintInfo.HintInfoManage.PlayBlackEffect(() => Application.LoadLevel(scene));
    }
}
