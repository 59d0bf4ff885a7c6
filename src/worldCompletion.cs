/*
 * Completion table with ten world slots, each holding a world number and fifteen level flags. The
 * world slots start null and the flags start false.
 */
using System;

[System.Serializable]
public class worldCompletion
{
    public levelCompletion[] worlds = new levelCompletion[10];
}

[System.Serializable]
public class levelCompletion
{
    public int worldNumber;
    public Boolean[] completedLevels = new Boolean[15];
}
