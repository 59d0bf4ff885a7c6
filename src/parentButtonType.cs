/*
 * Builds one category button of the land screen's menu and opens or closes its row of item
 * buttons. Display places a quad tagged UI_PARENT, pulling it inward when it would sit too close
 * to the screen-width value, and marks it closed. Toggle first closes any other open button in the
 * UI manager's allParentButtons. The houses, pets, mining, trade, fire, water and misc categories
 * then open this menu, building each item button the first time and showing it after that, or hide
 * it when it is already open. The nextLevel category instead saves progress to PlayerPrefs and
 * loads the overworld scene.
 */
using System;
using UnityEngine;

[Serializable]
public partial class parentButtonType
{
    public GameObject parentButtonGameObject;
    public Texture2D parentButtonTexture;
    public Material parentButtonMaterial;
    public Vector3 parentButtonLocation;
    public enum_typesOfParentButtons typeOfParentButton;
    /// <summary>
    /// Each entry is built by its own Display the first time the menu opens; every entry must be
    /// non-null.
    /// </summary>
    public childButtonType[] childButtons;
    /// <summary>
    /// Changed only through indicateSelected, indicateNotSelected and Display; Toggle reads this
    /// flag on every parent button to decide which menus to close.
    /// </summary>
    public bool isCurrentlyOpen;
    /// <summary>
    /// Copied into each child button before its Display, which reads the score and prices from it.
    /// </summary>
    public GameObject landManagerGameObject;
    public GameObject thePlayerStatsGameObject;
    
    public virtual void Display()
    {
        var uiSpace = ((uimanager) GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).GetScreenWidthAsVector();

        // Buttons within 2.5 of the width value move 2.5 toward the centre. With a width of 10, x
        // = 8 becomes 5.5 and x = -9 becomes -6.5, while x = 7 stays put. The field itself is
        // updated, so the shift persists.
        if (uiSpace-2.5f <= Mathf.Abs(parentButtonLocation.x))
            if (parentButtonLocation.x >= 0) parentButtonLocation.x = parentButtonLocation.x - 2.5f;
            else parentButtonLocation.x = parentButtonLocation.x + 2.5f;

        parentButtonGameObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
        parentButtonGameObject.transform.position = parentButtonLocation;
        parentButtonGameObject.transform.position = parentButtonGameObject.transform.position + new Vector3(0, -1, 0);
        Vector3 tempPosition = parentButtonGameObject.transform.position;
        tempPosition.z = -1f;
        parentButtonGameObject.transform.position = tempPosition;
        parentButtonGameObject.transform.localScale = new Vector3(5, 5, .2f);
        parentButtonGameObject.transform.rotation = Quaternion.Euler(0, 0, 180);
        parentButtonGameObject.renderer.material = parentButtonMaterial;
        parentButtonGameObject.layer = 8;
        parentButtonGameObject.transform.tag = "UI_PARENT";
        parentButtonGameObject.renderer.material.SetTexture("_MainTex", parentButtonTexture);

        // A freshly displayed button starts closed, so the first Toggle opens it.
        this.isCurrentlyOpen = false;
    }

    /// <summary>
    /// Returns the index of the child button whose container, or one of its direct child quads, is
    /// theObject, or -1 when none matches; a later match overwrites an earlier one. Every child
    /// button must already be built, because each container's transform is read. For example, the
    /// background quad of child 2 returns 2.
    /// </summary>
    public virtual int FindObjectInChildButton(GameObject theObject)
    {
        var counter1 = 0;
        var counter2 = 0;
        var result = -1;

        for (counter1 = 0; counter1 < childButtons.Length; counter1++)
        {
            if (childButtons[counter1].childButtonGameObject == theObject) result = counter1;
            if (childButtons[counter1].childButtonGameObject.transform.childCount >0) 
            {

                for (counter2 = 0; counter2 < childButtons[counter1].childButtonGameObject.transform.childCount; counter2++)
                    if (childButtons[counter1].childButtonGameObject.transform.GetChild(counter2).gameObject == theObject) result = counter1;
            }
        }
        return result;
    }   

    /// <summary>
    /// Destroys only this button's quad after 0.001 seconds; the child buttons' objects are left in
    /// place, and a later Display builds a new quad.
    /// </summary>
    public virtual void Clear()
    {
        if (parentButtonGameObject != null)
            UnityEngine.Object.Destroy(parentButtonGameObject, .001f);
    }

    /// <summary>
    /// The flag and the tint change together here and in indicateNotSelected, which restores white.
    /// </summary>
    public virtual void indicateSelected()
    {
        this.isCurrentlyOpen = true;
        parentButtonGameObject.renderer.material.SetColor("_Color", new Color(0.5f, 0.5f, 0.5f, 1));
    }

    
    public virtual void indicateNotSelected()
    {
        this.isCurrentlyOpen = false;
        parentButtonGameObject.renderer.material.SetColor("_Color", new Color(1, 1, 1, 1));
    }

    /// <summary>
    /// Hides every child button through its Clear, keeping the objects so the next open can call
    /// Show.
    /// </summary>
    public virtual void ClearChildren()
    {
        var tempCounter1 = 0;

        for (tempCounter1 = 0; tempCounter1 < childButtons.Length; tempCounter1++) childButtons[tempCounter1].Clear();
    }
  
    /// <summary>
    /// Closes every other open category first; the switch below then opens this one, or closes it
    /// when it was open.
    /// </summary>
    public virtual void Toggle()
    {
        var tempCounter1 = 0;

        // The loop skips this button, so its own open state survives for the branch below. With
        // houses open, clicking pets hides the houses items and resets their tint, then pets
        // opens; clicking houses again is left to the houses branch, which closes it.
        for (tempCounter1 = 0; tempCounter1 < ((uimanager) GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).allParentButtons.Length; tempCounter1++)
            if (((uimanager) GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).allParentButtons[tempCounter1].isCurrentlyOpen && ((uimanager) GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).allParentButtons[tempCounter1] != this)
            {
                ((uimanager) GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).allParentButtons[tempCounter1].ClearChildren();
                ((uimanager) GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).allParentButtons[tempCounter1].indicateNotSelected();
            }

        // The houses, pets, mining, trade, fire, water and misc branches run identical steps, so a
        // change to one is needed in all seven. A value matching none of the branches only closes
        // the other menus.
        if (typeOfParentButton == enum_typesOfParentButtons.houses) 
        {
            if (!isCurrentlyOpen)
            {
                indicateSelected();

                for (tempCounter1 = 0; tempCounter1 < childButtons.Length; tempCounter1++)
                    if (childButtons[tempCounter1].childButtonGameObject == null) 
                    {
                        // The references are copied before Display because Display reads the land
                        // manager to grey out items the score cannot cover. Later opens call Show,
                        // which does not re-run that check.
                        childButtons[tempCounter1].landManagerGameObject = landManagerGameObject;
                        childButtons[tempCounter1].thePlayerStatsGameObject = thePlayerStatsGameObject;
                        childButtons[tempCounter1].Display();
                    }
                    else childButtons[tempCounter1].Show();
            }
            else
            {
                // Closing hides the items but keeps them built.
                indicateNotSelected();
                ClearChildren();
            }
        }
    
        else if (typeOfParentButton == enum_typesOfParentButtons.pets) 
        {
            if (!isCurrentlyOpen)
            {
                indicateSelected();

                // Same build-once-then-Show step as the houses branch.
                for (tempCounter1 = 0; tempCounter1 < childButtons.Length; tempCounter1++)
                    if (childButtons[tempCounter1].childButtonGameObject == null)
                    {
                        childButtons[tempCounter1].landManagerGameObject = landManagerGameObject;
                        childButtons[tempCounter1].thePlayerStatsGameObject = thePlayerStatsGameObject;
                        childButtons[tempCounter1].Display();
                    }
                    else childButtons[tempCounter1].Show();
            }
            else
            {
                indicateNotSelected();
                ClearChildren();
            }
        }

        else if (typeOfParentButton == enum_typesOfParentButtons.mining) 
        {
            if (!isCurrentlyOpen)
            {
                indicateSelected();

                for (tempCounter1 = 0; tempCounter1 < childButtons.Length; tempCounter1++)
                    if (childButtons[tempCounter1].childButtonGameObject == null) 
                    {
                        childButtons[tempCounter1].landManagerGameObject = landManagerGameObject;
                        childButtons[tempCounter1].thePlayerStatsGameObject = thePlayerStatsGameObject;
                        childButtons[tempCounter1].Display();
                    }
                    else childButtons[tempCounter1].Show();
            }
            else
            {
                indicateNotSelected();
                ClearChildren();
            }
        }

        else if (typeOfParentButton == enum_typesOfParentButtons.trade)
        {
            if (!isCurrentlyOpen)
            {
                indicateSelected();

                for (tempCounter1 = 0; tempCounter1 < childButtons.Length; tempCounter1++)
                    if (childButtons[tempCounter1].childButtonGameObject == null) 
                    {
                        childButtons[tempCounter1].landManagerGameObject = landManagerGameObject;
                        childButtons[tempCounter1].thePlayerStatsGameObject = thePlayerStatsGameObject;
                        childButtons[tempCounter1].Display();
                    }
                    else childButtons[tempCounter1].Show();
            }
            else
            {
                indicateNotSelected();
                ClearChildren();
            }
        }

        else if (typeOfParentButton == enum_typesOfParentButtons.fire) 
        {
            if (!isCurrentlyOpen)
            {
                indicateSelected();

                for (tempCounter1 = 0; tempCounter1 < childButtons.Length; tempCounter1++)
                    if (childButtons[tempCounter1].childButtonGameObject == null) 
                    {
                        childButtons[tempCounter1].landManagerGameObject = landManagerGameObject;
                        childButtons[tempCounter1].thePlayerStatsGameObject = thePlayerStatsGameObject;
                        childButtons[tempCounter1].Display();
                    } 
                    else childButtons[tempCounter1].Show();
            }
            else
            {
                indicateNotSelected();
                ClearChildren();
            }
        }

        else if (typeOfParentButton == enum_typesOfParentButtons.water) 
        {
            if (!isCurrentlyOpen)
            {
                indicateSelected();

                for (tempCounter1 = 0; tempCounter1 < childButtons.Length; tempCounter1++)
                    if (childButtons[tempCounter1].childButtonGameObject == null) 
                    {
                        childButtons[tempCounter1].landManagerGameObject = landManagerGameObject;
                        childButtons[tempCounter1].thePlayerStatsGameObject = thePlayerStatsGameObject;
                        childButtons[tempCounter1].Display();
                    } 
                    else childButtons[tempCounter1].Show();
            }
            else
            {
                indicateNotSelected();
                ClearChildren();
            }
        }

        else if (typeOfParentButton == enum_typesOfParentButtons.misc) 
        {
            if (!isCurrentlyOpen)
            {
                indicateSelected();

                // Child buttons keep the references from their first open; changing
                // landManagerGameObject later does not reach children that are already built.
                for (tempCounter1 = 0; tempCounter1 < childButtons.Length; tempCounter1++)
                    if (childButtons[tempCounter1].childButtonGameObject == null) 
                    {
                        childButtons[tempCounter1].landManagerGameObject = landManagerGameObject;
                        childButtons[tempCounter1].thePlayerStatsGameObject = thePlayerStatsGameObject;
                        childButtons[tempCounter1].Display();
                    } 
                    else childButtons[tempCounter1].Show();
            }
            else
            {
                indicateNotSelected();
                ClearChildren();
            }
        }

        else if (typeOfParentButton == enum_typesOfParentButtons.nextLevel)
        {
            // The tint flips here, but the scene is replaced by the overworld load below.
            if (!isCurrentlyOpen) indicateSelected();
            else indicateNotSelected();

            // Score, level and world come from the object tagged LANDMANAGER, looked up again
            // rather than taken from landManagerGameObject.
            PlayerPrefs.SetInt("player_score",((LandManager) GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).theScore);
            PlayerPrefs.SetInt("player_currentLevel",((LandManager) GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).theCurrentLevel);
            PlayerPrefs.SetInt("player_currentWorld",((LandManager) GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).theCurrentWorld);

            // One key is written per inventory slot, 1 for owned and 0 otherwise. For example,
            // three slots with only slot 1 owned store player_inv_0 = 0, player_inv_1 = 1 and
            // player_inv_2 = 0.
            for (int x = 0; x < ((playerstats) GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).playerInventory.Length; x++)
                if (((playerstats) GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).playerInventory[x].owned)
                PlayerPrefs.SetInt("player_inv_" + x, 1);
                else PlayerPrefs.SetInt("player_inv_" + x, 0);

            // The scene change comes after every key is written, so the saved values are in place
            // before the overworld loads.
            Application.LoadLevel("overworld");
        }
    }
}
