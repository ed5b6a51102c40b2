using UnityEngine;

// Loads a scene through a loading scene: the loading scene first, whose Loading component loads the target.
public class Loading : MonoBehaviour
{
    public static string nextScene;

    public static void LoadScene(string scene, string loadingScene)
    {
        nextScene = scene;
        Application.LoadLevel(loadingScene);
    }

    void Start()
    {
        Application.LoadLevel(nextScene);
    }
}
