/*
 * Declares the audio toggle's inspector data: on and off objects for music and for sound, name and
 * position arrays, a state flag, and a drag distance and drag rate, with the rate starting at 1.
 */
using System;
using UnityEngine;

public partial class audioButtonType
{
    public GameObject uiMusicButtonOn;
    public GameObject uiMusicButtonOff;
    public GameObject uiAudioButtonOn;
    public GameObject uiAudioButtonOff;
    public String[] musicArray;
    public String[] audioArray;
    public Vector3[] populateArray;
    public Boolean buttonState;
    public Vector3 parentPosition;
    public float distanceToDrag;
    public float rateOfDraggin = 1;
    public GameObject onObject;
    public GameObject offObject;
}
