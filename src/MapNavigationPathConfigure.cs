/*
 * The mini map that routes are drawn on, and the dot and line templates copied for them.
 */
using System;
using UnityEngine;

[Serializable]
public class MapNavigationPathConfigure
{
    public MiniMap map;
    public GameObject straightItem;
    public GameObject dotItem;
}
