/*
 * Serializable record of a level's name, completion flag, icon position and icon number.
 */
using UnityEngine;

[System.Serializable]
public class levelItem
{
    public string level2_levelName;
    public bool levelComplete;
    public Vector3 iconLocation;
    public int iconNumber;
}
