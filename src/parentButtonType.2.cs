using System;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public partial class parentButtonType
{
    public typesOfItems itemType;
    public GameObject parentButtonGameObject;
    public GameObject[] childButtons;
    public GameObject landManagerGameObject;
    public Boolean isCurrentlyOpen;
}
