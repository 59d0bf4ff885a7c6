/*
 * Adds an item category, a typesOfItems value, to the parent button.
 */
using System;
using UnityEngine;

public partial class parentButtonType
{
    public typesOfItems itemType;
}
