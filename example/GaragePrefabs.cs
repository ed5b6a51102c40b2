using UnityEngine;

public static class GaragePrefabs
{
    public static void Register()
    {
    }
}
