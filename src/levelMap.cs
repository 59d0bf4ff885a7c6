/*
 * Groups a named level graphic with an array of level items.
 */
using UnityEngine;

[System.Serializable]
public class levelMap
{
    public string theLevelName;
    public levelItem[] theLevelArray;
    public GameObject theLevelGraphic;
    public levelMap()
    {
        // The array starts with ten null slots, so each item must be assigned before it is used.
        theLevelArray = new levelItem[10];
    }
}
