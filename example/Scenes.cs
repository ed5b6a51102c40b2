using UnityEngine;

// The scenes and prefabs the engine would load, each built by the part of the example that knows it.
public static class Scenes
{
    public static void Register()
    {
        Host.RegisterScene("Garage", GarageScene.Build);
        Host.RegisterScene("ingame 3", InGameScene.Build);
        Host.RegisterScene("Loading", MapScenes.Loading);
        Host.RegisterScene("scene1", () => MapScenes.Map("scene1"));
        Host.RegisterScene("scene2", () => MapScenes.Map("scene2"));
        Host.RegisterScene("TwoCityScene", MapScenes.City);
        Host.RegisterScene("LevelSelect", GarageExtras.LevelSelectScene);
        GaragePrefabs.Register();
        InGamePrefabs.Register();
        SandboxPrefabs.Register();
        GarageExtras.RegisterPrefabs();
    }
}
