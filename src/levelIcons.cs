/*
 * Pairs a level name string with a GameObject used as its icon.
 */
using System;
using UnityEngine;

[Serializable]
public class levelIcons
{
    public string icon_levelName;
    public GameObject icon_theObject;
}
