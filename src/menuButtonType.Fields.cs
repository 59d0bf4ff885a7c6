/*
 * Holds a menu button's kind, its off and on objects, the name of a scene to load, and its toggle
 * state.
 */
using System;
using UnityEngine;

public partial class menuButtonType
{
    public enum_typesOfMenuButtons buttonType;
    public GameObject menuButtonOff;
    public GameObject menuButtonOn;
    public String sceneNameToLoad;
    public Boolean buttonState;
}
