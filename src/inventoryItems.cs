/*
 * Serializable record of one inventory entry: its name, whether it is owned, and notes.
 */
using System;

[System.Serializable]
public class inventoryItems
{
    public String itemName;
    public Boolean owned;
    public String notes;
}
