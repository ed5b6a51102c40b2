/*
 * Builds the example's GameObjects and records each one in a static list, then fills in their
 * references the way the editor would. Obj and Ui each create an object, parent it if a parent is
 * given, set its active state and record it. Add, Text, Image and Button put components on those
 * objects. Wire reads the recorded list by reflection. The calls must run in order: Begin first,
 * then the building calls, then Wire. Objects made before the last Begin are out of Wire's reach.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// What the Unity editor does for the example's scenes and prefabs: makes objects and wires their references.
public static class Kit
{
    /// <summary>
    /// Only objects made through Obj or Ui are recorded here. These are the only objects Wire can
    /// search or fill.
    /// </summary>
    static List<GameObject> made = new List<GameObject>();

    public static void Begin()
    {
        // Begin replaces the list rather than clearing it, so each scene or prefab build starts
        // with an empty search set.
        made = new List<GameObject>();
    }

    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        // Passing false keeps the new object's local position, rotation and scale at their
        // defaults under the parent.
        if (parent != null)
            o.transform.SetParent(parent, false);
        o.SetActive(active);
        made.Add(o);
        return o;
    }

    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    public static GameObject Ui(string name, Transform parent = null, bool active = true)
    {
        // UI objects get a RectTransform at creation, so UI components can be added to them.
        GameObject o = new GameObject(name, typeof(RectTransform));
        if (parent != null)
            o.transform.SetParent(parent, false);
        o.SetActive(active);
        made.Add(o);
        return o;
    }

    public static Text Text(string name, Transform parent, string text = "")
    {
        Text t = Ui(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Image Image(string name, Transform parent, bool active = true)
    {
        return Ui(name, parent, active).AddComponent<Image>();
    }

    public static Button Button(string name, Transform parent, UnityAction click, bool active = true)
    {
        GameObject o = Ui(name, parent, active);
        o.AddComponent<Image>();
        Button b = o.AddComponent<Button>();
        if (click != null)
            b.onClick.AddListener(click);
        return b;
    }

    // Fills each unset public reference of the objects made since Begin: the made object named as the field
    // (holding a component of the field's type), else the first made component of that type.
    public static void Wire()
    {
        List<Component> all = new List<Component>();
        foreach (GameObject o in made)
            all.AddRange(o.GetComponents<Component>());
        foreach (Component c in all)
        {
            // Components whose type is defined in GameObject's own assembly are skipped, so their
            // fields are never touched.
            if (c.GetType().Assembly == typeof(GameObject).Assembly)
                continue;
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // The cast puts the check through UnityEngine.Object's equality, so a destroyed
                // reference counts as unset. Non-object fields pass this check but get no value
                // below.
                if (f.GetValue(c) as UnityEngine.Object != null)
                    continue;
                object v = null;
                if (f.FieldType == typeof(GameObject))
                    v = made.Find(o => o.name == f.Name);
                else if (typeof(Component).IsAssignableFrom(f.FieldType))
                {
                    // Names must match the field exactly, case included. For example, a field
                    // named traffic does not match an object named "Traffic", so it falls back to
                    // the first component of the field's type.
                    GameObject named = made.Find(o => o.name == f.Name && o.GetComponent(f.FieldType) != null);
                    // The fallback leaves out the component being filled, so a field of its own
                    // type never points back at itself.
                    v = named != null ? named.GetComponent(f.FieldType) : all.Find(x => f.FieldType.IsInstanceOfType(x) && x != c);
                }
                if (v != null)
                    f.SetValue(c, v);
            }
        }
    }
}
