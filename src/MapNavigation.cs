/*
 * Holds the dots and lines that draw one mini-map route; TrafficNavigation.AddNavigation fills
 * them.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapNavigation
{
    public List<GameObject> straightItems = new List<GameObject>();
    public List<GameObject> dotItems = new List<GameObject>();
}
