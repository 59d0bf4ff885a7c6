/*
 * Serializable pair of scene names, one for the title level and one for the overworld level.
 */
using System;

[System.Serializable]
public class levelSwitchType
{
    public String titleLevelToLoad;
    public String overworldLevelToLoad;
}
