using UnityEngine;

public static class InGamePrefabs
{
    public static void Register()
    {
    }
}
