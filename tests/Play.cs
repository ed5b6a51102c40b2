using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example as `dotnet run --project example` does, with its own saved data, and feeds it commands.
public static class Play
{
    public static string prefs;

    public static string Start(params string[] commands)
    {
        if (prefs != null)
            File.Delete(prefs);
        prefs = Path.Combine(Path.GetTempPath(), "busgame-" + Path.GetRandomFileName());
        CityScene.hasLoadCity = false;
        ExampleHost.Start(prefs);
        return Then(commands);
    }

    // Starts the example again on the same saved data.
    public static string Restart(params string[] commands)
    {
        CityScene.hasLoadCity = false;
        ExampleHost.Start(prefs);
        return Then(commands);
    }

    public static string Then(params string[] commands)
    {
        StringWriter o = new StringWriter();
        foreach (string c in commands)
            ExampleHost.Command(c, o);
        return o.ToString();
    }

    public static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }
}
