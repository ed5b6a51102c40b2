using UnityEngine;

// The selection parts of the Garage scene: control choice, help, and the small effects on its buttons and panels.
public static class GarageExtras
{
    public static void Build(Transform canvas)
    {
    }

    public static void RegisterPrefabs()
    {
    }
}
