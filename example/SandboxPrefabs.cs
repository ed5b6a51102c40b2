using UnityEngine;

public static class SandboxPrefabs
{
    public static void Register()
    {
    }
}
