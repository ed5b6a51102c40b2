/*
 * Starts a host session and turns typed text commands into actions on the loaded scene. Start
 * resets the host from a prefs path, registers the scenes, loads the Garage and runs one frame.
 * Command splits a line into words and hands them to Run, which returns null on success or an
 * error message. Command prints any error and then steps one frame, unless the line was blank.
 */
using System;
using System.Globalization;
using System.IO;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

// The host's part: registers the scenes and prefabs, loads the Garage and turns typed commands into input.
public static class ExampleHost
{
    public static void Start(string prefsPath)
    {
        // The prefs path is the argument if given, else the PLAYERPREFS_FILE environment variable,
        // else "playerprefs.txt".
        Host.Reset(prefsPath ?? Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt");
        Scenes.Register();
        Application.LoadLevel("Garage");
        Host.Frame();
    }

    public static void Command(string line, TextWriter output)
    {
        // Empty entries are dropped, so extra spaces do not make empty words: "  click  PlayButton
        // " gives ["click", "PlayButton"].
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
            return;
        string error = Run(w, output);
        if (error != null)
            output.WriteLine("error: " + error);
        // A frame is stepped after failed commands too, so every non-blank line advances the scene
        // once.
        Host.Frame();
    }

    static string Run(string[] w, TextWriter output)
    {
        float n;
        // Click, drag and driveto all use this. It is null when there is one word or when
        // GameObject.Find finds no active object of that name.
        GameObject target = w.Length > 1 ? GameObject.Find(w[1]) : null;
        switch (w[0])
        {
            case "show":
                output.WriteLine("scene: " + Application.loadedLevelName);
                foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
                    output.WriteLine(t.name + ": " + t.text);
                return null;
            case "wait":
                // InvariantCulture makes "0.5" parse the same whatever the machine's locale.
                if (w.Length != 2 || !float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out n))
                    return "usage: wait SECONDS";
                Host.Run(n);
                return null;
            case "click":
                Button b = target != null ? target.GetComponent<Button>() : null;
                // A disabled button is refused just like a missing one, so clicks only reach
                // buttons the player could press.
                if (b == null || !b.interactable)
                    return "no active button " + (w.Length > 1 ? w[1] : "");
                b.onClick.Invoke();
                return null;
            case "drag":
                int i;
                EnhancedScroller s = target != null ? target.GetComponent<EnhancedScroller>() : null;
                // Drag needs exactly three words, with an integer index as the third, e.g. "drag
                // BuyCarScroller 2".
                if (s == null || w.Length != 3 || !int.TryParse(w[2], out i))
                    return "usage: drag SCROLLER INDEX";
                s.EndDrag(i);
                return null;
            case "driveto":
                RCCCarControllerV2 bus = UnityEngine.Object.FindObjectOfType<RCCCarControllerV2>();
                // The bus is whatever RCCCarControllerV2 FindObjectOfType returns first, so with
                // several buses the one driven is not chosen by name.
                if (bus == null || target == null)
                    return "no bus or no object " + (w.Length > 1 ? w[1] : "");
                bus.DriveTo(target.transform.position);
                return null;
        }
        return "unknown command " + w[0];
    }
}
