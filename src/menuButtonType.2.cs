using System;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public partial class menuButtonType
{
    public enum_typesOfMenuButtons buttonType;
    public GameObject menuButtonOff;
    public GameObject menuButtonOn;
    public GameObject menuButtonGameObject;
    public GameObject theUIManager;
    public String sceneNameToLoad;
    public Boolean buttonState;
}
