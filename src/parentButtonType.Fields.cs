using System;
using Boo.Lang;
using UnityEngine;

public partial class parentButtonType
{
    public typesOfItems itemType;
}
