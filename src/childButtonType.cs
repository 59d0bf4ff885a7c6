/*
 * Builds one purchasable item button inside a category menu. Display creates an empty container
 * holding a background quad and a text quad, all tagged UI_CHILD, and greys both quads when the
 * land manager's score is below the item's price. Show and Clear switch the quads' renderers and
 * colliders on and off instead of destroying them, so a built button can be hidden and shown
 * again. Toggle buys the item through LandManager.PurchaseItem when the score covers the price.
 * landManagerGameObject must be set before Display or Toggle runs, and parentButtonType sets it
 * before calling Display.
 */
using System;
using UnityEngine;

[Serializable]
public class childButtonType
{
    /// <summary>
    /// Stays null until Display runs; parentButtonType checks it to decide between building the
    /// button and calling Show.
    /// </summary>
    public GameObject childButtonGameObject;
    public Texture2D childButtonTexture;
    public Texture2D childButtonBackgroundTexture;
    public Material childButtonMaterial;
    public Vector3 childButtonLocation;
    public enum_typesOfParentButtons typeOfParentButton;
    /// <summary>
    /// Index into LandManager.allLandItems, used both for the price check and for PurchaseItem, so
    /// it must lie inside that array.
    /// </summary>
    public int landItemArrayID;
    public GameObject landManagerGameObject;
    public GameObject thePlayerStatsGameObject;
    
    public virtual void Display()
    {
        childButtonGameObject = new GameObject();
        childButtonGameObject.tag = "UI_CHILD";
        childButtonGameObject.transform.name = "childbutton_container";
        
        childButtonGameObject.transform.position = childButtonLocation;
        childButtonGameObject.transform.position = childButtonGameObject.transform.position + new Vector3(0, 0, .2f);
        
        GameObject childButtonBackgroundGameObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
        childButtonBackgroundGameObject.transform.position = childButtonLocation;
        childButtonBackgroundGameObject.transform.rotation = Quaternion.Euler(0, 0, 180);
        childButtonBackgroundGameObject.transform.localScale = new Vector3(5, 5, .2f);
        childButtonBackgroundGameObject.renderer.material = childButtonMaterial;
        childButtonBackgroundGameObject.renderer.material.SetTexture("_MainTex", childButtonBackgroundTexture);
        childButtonBackgroundGameObject.tag = "UI_CHILD";
        childButtonBackgroundGameObject.transform.name = "childbutton_background";
        childButtonBackgroundGameObject.layer = 8;
        
        GameObject childButtonTextGameObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
        childButtonTextGameObject.transform.position = childButtonLocation;
        Vector3 tempPosition = childButtonTextGameObject.transform.position;
        // The text quad sits 0.5 lower in z than the background so the two quads never share a
        // plane.
        tempPosition.z = tempPosition.z-.5f;
        childButtonTextGameObject.transform.position = tempPosition;
        childButtonTextGameObject.transform.rotation = Quaternion.Euler(0, 0, 180);
        childButtonTextGameObject.transform.localScale = new Vector3(5, 5, .2f);
        childButtonTextGameObject.renderer.material = childButtonMaterial;
        childButtonTextGameObject.renderer.material.SetTexture("_MainTex", childButtonTexture);
        childButtonTextGameObject.tag = "UI_CHILD";
        childButtonTextGameObject.transform.name = "childbutton_text";
        childButtonTextGameObject.layer = 8;
        
        childButtonBackgroundGameObject.transform.parent = childButtonGameObject.transform;
        childButtonTextGameObject.transform.parent = childButtonGameObject.transform;
        
        // Assigning transform.parent keeps world positions, so moving the container now carries
        // both quads. With childButtonLocation.z = 0 the container is at 0.2, the background at 0
        // and the text at -0.5, and setting the container to -1 shifts them to -1.2 and -1.7.
        tempPosition = childButtonGameObject.transform.position;
        tempPosition.z = -1f;
        childButtonGameObject.transform.position = tempPosition;
        
        // The grey tint is applied only here, when the button is first built. With a score of 40
        // and a price of 50 the difference is -10, so both quads get colour (0.4, 0.4, 0.4, 0.9);
        // Show does not recheck it.
        if (((LandManager) landManagerGameObject.GetComponent(typeof(LandManager))).theScore - ((LandManager) landManagerGameObject.GetComponent(typeof(LandManager))).allLandItems[landItemArrayID].itemPrice < 0) {
            for (int x = 0; x < childButtonGameObject.transform.childCount; x++) {
                childButtonGameObject.transform.GetChild(x).renderer.material.SetColor("_Color", new Color(0.4f, 0.4f, 0.4f, 0.9f));
            }
        }
    }
    
    public virtual void Show()
    {
        if (childButtonGameObject != null)
        {
            for (int x = 0; x < childButtonGameObject.transform.childCount; x++)
            {
                childButtonGameObject.transform.GetChild(x).renderer.enabled = true;
                childButtonGameObject.transform.GetChild(x).collider.enabled = true;
            }
        }
    }
    
    /// <summary>
    /// Disabling the colliders as well as the renderers keeps hidden buttons from being hit by
    /// raycasts.
    /// </summary>
    public virtual void Clear()
    {
        if (childButtonGameObject != null)
        {
            for (int x = 0; x < childButtonGameObject.transform.childCount; x++)
            {
                childButtonGameObject.transform.GetChild(x).renderer.enabled = false;
                childButtonGameObject.transform.GetChild(x).collider.enabled = false;
            }
        }
    }
    
    /// <summary>
    /// A failed check only logs; nothing here refreshes the grey tint or hides the menu after a
    /// purchase.
    /// </summary>
    public virtual void Toggle()
    {
        // The purchase needs the score to cover the price, as Display and PurchaseItem judge it.
        if (((LandManager) landManagerGameObject.GetComponent(typeof(LandManager))).theScore- ((LandManager) landManagerGameObject.GetComponent(typeof(LandManager))).allLandItems[landItemArrayID].itemPrice >= 0) ((LandManager) landManagerGameObject.GetComponent(typeof(LandManager))).PurchaseItem(landItemArrayID);
        else Debug.Log("cant afford!");
    }
}
