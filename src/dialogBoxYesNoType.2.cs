using System;
using Boo.Lang;

[System.Serializable]
public partial class dialogBoxYesNoType : dialogBoxType
{
    public enum_DialogYesNoEffects yesNoEffect;
}
