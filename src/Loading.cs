using DG.Tweening;
using UnityEngine;

// Loads a scene through a loading scene: the loading scene first, whose Loading component loads the target.
public class Loading : MonoBehaviour
{
    public static string nextScene;

    // The loading scene comes a frame later, once what this frame added (a map) has started and kept itself.
    public static void LoadScene(string scene, string loadingScene)
    {
        nextScene = scene;
        DOVirtual.DelayedCall(0, () => Application.LoadLevel(loadingScene));
    }

    void Start()
    {
        Application.LoadLevel(nextScene);
    }
}
