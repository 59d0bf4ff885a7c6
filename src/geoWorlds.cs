using UnityEngine;

[System.Serializable]
public class theWorld {
	public string worldName;
	public int worldID;
	
	public Texture worldBackground;
	/// <summary>
	/// Holds item indices that are excluded in this world.
	/// </summary>
	public int[] worldBannedItems;
	
	public int worldEventRate;
}



[System.Serializable]
public class landItems {
	
	public string itemName;
	public int itemPrice;
	
	
	// where to put the object, and in what jack?
	public GameObject itemWorldGraphic;
	/// <summary>
	/// Each location is meant to pair with the scale at the same index in itemGraphicScale.
	/// </summary>
	public Vector3[] itemGraphicLocation;
	public float[] itemGraphicScale;
	public bool isOwnedByPlayer;
	
	
	// graphic in the gui purchase box
	public Texture itemPopupGraphic;
	
	public typesOfItems itemType;
}
