using System;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public partial class numberDisplayType
{
    public GameObject textHundreds;
    public GameObject textTens;
    public GameObject textOnes;
}
