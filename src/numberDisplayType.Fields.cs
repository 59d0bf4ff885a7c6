/*
 * Holds the three objects that show a number's hundreds, tens and ones digits.
 */
using System;
using UnityEngine;

public partial class numberDisplayType
{
    public GameObject textHundreds;
    public GameObject textTens;
    public GameObject textOnes;
}
