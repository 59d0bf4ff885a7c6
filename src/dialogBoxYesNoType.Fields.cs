using System;
using Boo.Lang;

public partial class dialogBoxYesNoType : dialogBoxType
{
    public enum_DialogYesNoEffects yesNoEffect;
}
