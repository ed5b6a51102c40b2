using UnityEngine;

public static class InGameScene
{
    public static void Build()
    {
    }
}
