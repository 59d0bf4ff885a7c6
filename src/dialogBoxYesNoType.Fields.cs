/*
 * Adds a yes/no effect to the dialog box, either one of the merchant values or buyfull.
 */
using System;

public partial class dialogBoxYesNoType : dialogBoxType
{
    public enum_DialogYesNoEffects yesNoEffect;
}
