/*
 * Builds a land scene from the player's saved progress and handles buying items in it. Start waits
 * briefly, copies score, level and world from the object tagged OBJ_PLAYERSTATS, then builds
 * camera, light, background and owned items, may show a random message, and refreshes the score
 * display. PurchaseItem refunds and clears every owned item of the bought item's type, charges the
 * new price, and writes score and ownership back to playerstats. theScore is a working copy of the
 * player's score that is only saved back by PurchaseItem and RefundAllItems.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

[System.Serializable]
public class LandManager : MonoBehaviour {

	public GameObject theLight;
	public GameObject theCamera;
	
	public Texture[] allLandBackgroundTextures;
	public landItems[] allLandItems;
	
	/// <summary>
	/// Working copy of playerstats.playerScore, filled by GatherPlayerData; edits here are not
	/// saved until written back.
	/// </summary>
	public int theScore = 0;
	public int theCurrentLevel = 0;
	/// <summary>
	/// Selects the world case in PopulateLandLevel and indexes each item's per-world location and
	/// scale arrays.
	/// </summary>
	public int theCurrentWorld = 0;
	
	public theWorld thisLand;
	public Texture2D[] allmessages;
	public int theCurrentMessage = 0;
	public dialogBoxType[] allLandMessages;
	
	public int currentItemID = 0;
	
	public GameObject theBackgroundPlane_Global;
	/// <summary>
	/// Stays 1 unless the screen is narrower than the background needs; PopulateLandLevel then sets
	/// it below 1 and applies it to the background and owned items.
	/// </summary>
	public float resizeMultiplier = 1;
	
	public AudioClip musicFile;
	
	/// <summary>
	/// The rest runs a quarter second after this starts; GatherPlayerData must come first because
	/// PopulateLandLevel and CheckForMessage read theCurrentWorld.
	/// </summary>
	public IEnumerator Start(){
		yield return new WaitForSeconds(0.25f);
		GatherPlayerData();
		PopulateLandLevel();
		CheckForMessage();
		DisplayScore();
	}
	
	public void Update(){

	}
	
	public void GatherPlayerData(){
		// Each value is looked up through a fresh tag search, so a scene without an
		// OBJ_PLAYERSTATS object fails here.
		theScore = GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerScore;
		theCurrentLevel = GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().currentLevel;
		theCurrentWorld = GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().currentWorld;
	}
	
	public void PopulateLandLevel(){
		//Check for Camera
		if(!Camera.mainCamera){
			// The camera is only created when the scene has no main camera; orthographic size 12
			// makes the view 24 units tall.
			GameObject newCam = (GameObject)Instantiate(theCamera, new Vector3(0, 0, -10), Quaternion.Euler(0, 0, 0));
			newCam.camera.isOrthoGraphic = true;
			newCam.camera.orthographicSize = 12;
		}
		
		//Check for Light
		if(!GameObject.FindGameObjectWithTag("LIGHT"))
			Instantiate(theLight, new Vector3(10, 10, 10), Quaternion.Euler(0, 0, 0));
	
		// Worlds 0 to 9 get name "Level #" plus world + 1 and background texture index equal to
		// the world, so world 3 uses "Level #4" and allLandBackgroundTextures[3]; any other world
		// keeps thisLand's earlier values.
		switch(theCurrentWorld){
			case 0:
				thisLand.worldName = "Level #1";
				thisLand.worldID = theCurrentWorld;
				thisLand.worldBackground = allLandBackgroundTextures[0];
				thisLand.worldBannedItems = new int[0];
				thisLand.worldEventRate = 50;
				break;
			case 1:
				thisLand.worldName = "Level #2";
				thisLand.worldID = theCurrentWorld;
				thisLand.worldBackground = allLandBackgroundTextures[1];
				thisLand.worldBannedItems = new int[0];
				thisLand.worldEventRate = 50;
				break;
			case 2:
				thisLand.worldName = "Level #3";
				thisLand.worldID = theCurrentWorld;
				thisLand.worldBackground = allLandBackgroundTextures[2];
				thisLand.worldBannedItems = new int[0];
				thisLand.worldEventRate = 50;
				break;
			case 3:
				thisLand.worldName = "Level #4";
				thisLand.worldID = theCurrentWorld;
				thisLand.worldBackground = allLandBackgroundTextures[3];
				thisLand.worldBannedItems = new int[0];
				thisLand.worldEventRate = 50;
				break;
			case 4:
				thisLand.worldName = "Level #5";
				thisLand.worldID = theCurrentWorld;
				thisLand.worldBackground = allLandBackgroundTextures[4];
				thisLand.worldBannedItems = new int[0];
				thisLand.worldEventRate = 50;
				break;
			case 5:
				thisLand.worldName = "Level #6";
				thisLand.worldID = theCurrentWorld;
				thisLand.worldBackground = allLandBackgroundTextures[5];
				thisLand.worldBannedItems = new int[0];
				thisLand.worldEventRate = 50;
				break;
			case 6:
				thisLand.worldName = "Level #7";
				thisLand.worldID = theCurrentWorld;
				thisLand.worldBackground = allLandBackgroundTextures[6];
				thisLand.worldBannedItems = new int[0];
				thisLand.worldEventRate = 50;
				break;
			case 7:
				thisLand.worldName = "Level #8";
				thisLand.worldID = theCurrentWorld;
				thisLand.worldBackground = allLandBackgroundTextures[7];
				thisLand.worldBannedItems = new int[0];
				thisLand.worldEventRate = 50;
				break;
			case 8:
				thisLand.worldName = "Level #9";
				thisLand.worldID = theCurrentWorld;
				thisLand.worldBackground = allLandBackgroundTextures[8];
				thisLand.worldBannedItems = new int[0];
				thisLand.worldEventRate = 50;
				break;
			case 9:
				thisLand.worldName = "Level #10";
				thisLand.worldID = theCurrentWorld;
				thisLand.worldBackground = allLandBackgroundTextures[9];
				thisLand.worldBannedItems = new int[0];
				thisLand.worldEventRate = 50;
				break;
			default:
				break;
		}
		
		// A new primitive plane is made on every call; it is placed at z = 2, away from the camera
		// at z = -10, and turned to face it.
		GameObject newBackgroundPlane = GameObject.CreatePrimitive(PrimitiveType.Plane);
		newBackgroundPlane.transform.position = new Vector3(0, 0, 2);
		newBackgroundPlane.transform.rotation = Quaternion.Euler(90, 180, 0);
		newBackgroundPlane.transform.localScale = new Vector3(35, 0.5f, 35);
		newBackgroundPlane.renderer.material.SetTexture("_MainTex", thisLand.worldBackground);
		newBackgroundPlane.name = "Obj_Background";
		
		theBackgroundPlane_Global = newBackgroundPlane;
		
		// The background needs half of its x scale plus 8 across: (35 + 8) / 2 = 21.5.
		float screenWidth = GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent<uimanager>().GetScreenWidthAsVector();
		// Example: a screen width of 17.2 is under 21.5, so resizeMultiplier = 17.2 / 21.5 = 0.8
		// and the plane scale becomes 28, 0.4, 28.
		if(screenWidth < (newBackgroundPlane.transform.localScale.x+8)/2){
			resizeMultiplier = screenWidth / ((newBackgroundPlane.transform.localScale.x+8)/2);
			
			Vector3 backgroundScale = newBackgroundPlane.transform.localScale;
			backgroundScale.x = backgroundScale.x * resizeMultiplier;
			backgroundScale.y = backgroundScale.y * resizeMultiplier;
			backgroundScale.z = backgroundScale.z * resizeMultiplier;
			newBackgroundPlane.transform.localScale = backgroundScale;
		}
		
		//All Items
		foreach(inventoryItems currentItem in GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerInventory){
			// Only owned inventory entries are spawned; they are matched to land items by name,
			// not by index.
			if(currentItem.owned == true){
				int i = 0;
				 
				// Every land item whose itemName equals the inventory name is spawned, so
				// duplicate titles produce duplicate objects.
				for(i=0; i<allLandItems.Length; i++){
					// The prefab is placed at the location stored for the current world, so
					// itemGraphicLocation needs an entry for every world index used.
					if(allLandItems[i].itemName == currentItem.itemName){
						//Instantiate
						GameObject thisNewItem = (GameObject)Instantiate(allLandItems[i].itemWorldGraphic, allLandItems[i].itemGraphicLocation[theCurrentWorld], Quaternion.Euler(90, 0, 180));
						
						//Scale
						if(resizeMultiplier != 1)
						{
							// Only x and y are scaled, and the position is multiplied too, so each
							// item moves toward the origin and keeps its place on the shrunken
							// background.
							Vector3 itemScale = thisNewItem.transform.localScale;
							itemScale.x = itemScale.x * resizeMultiplier;
							itemScale.y = itemScale.y * resizeMultiplier;
							thisNewItem.transform.localScale = itemScale;
							
							Vector3 itemPosition = thisNewItem.transform.position;
							itemPosition.x = itemPosition.x * resizeMultiplier;
							itemPosition.y = itemPosition.y * resizeMultiplier;
							thisNewItem.transform.position = itemPosition;
						}
					}
				}		
			}
		}
	}
	
	public void CheckForMessage(){
		// Messages are only considered in world 0.
		if(theCurrentWorld == 0)
		{
			// The int overload of Random.Range excludes its upper bound, so this gives 0 or 1, a
			// 50% chance.
			int randomPercent = Random.Range(0, 2);
			
			if(randomPercent == 0)
			{
				// No message is opened while another UI is open.
				if(!GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent<uimanager>().uiIsOpen){
					// Picks an index from 9 up to allLandMessages.Length - 1; entries below 9 are
					// never chosen here.
					int messageIndex = Random.Range( 9, allLandMessages.Length);
					
					if(allLandMessages[messageIndex] != null){
						//Setup the new infoBox
						GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent<uimanager>().infoBox.dialogBoxTexture = allLandMessages[messageIndex].dialogBoxTexture;
						GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent<uimanager>().infoBox.dialogBoxScrollTexture = allLandMessages[messageIndex].dialogBoxScrollTexture;
						GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent<uimanager>().infoBox.buttonMaterial = allLandMessages[messageIndex].buttonMaterial;
						GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent<uimanager>().infoBox.specialEffects = allLandMessages[messageIndex].specialEffects;
						GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent<uimanager>().infoBox.UITag = allLandMessages[messageIndex].UITag;
						
						//Open the UI
						GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent<uimanager>().infoBox.theUIManager = GameObject.FindGameObjectWithTag("UIMANAGER");
						GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent<uimanager>().infoBox.Display(); 
					}
				}	
			}
		}
	}
	
	public void PurchaseItem(int itemID){
		//Find out the cost of this item, and check if the player can afford it.
		landItems theItem = allLandItems[itemID];
		// The score must be at least the price (score 100 with price 100 passes, leaving 0);
		// affordability uses the current score alone, before any refund below.
		if(theScore - theItem.itemPrice < 0){ return; /*Player Cannot Afford this Item, so just get out of here*/ }
		
		//Remove all CLONES of this item, as well as give points back for the ones the player already has
		typesOfItems theMenuToInvoke = theItem.itemType;
		
		// Each case destroys one object found by its type's tag after 0.1 seconds and refunds
		// every owned item of that type, so a type holds at most one owned item after a purchase.
		switch(theMenuToInvoke){
			//All of these are based on custom Tags that will be placed on all premade objects inside SCN_LAND scenes - so be sure to add those when making levels.
			//Also, after removing & refunding the player, store the new value back into their player data.
		
			case typesOfItems.house:
				Destroy(GameObject.FindGameObjectWithTag("ITEM_HOUSE"), 0.1f);
				for(int i = 0; i < allLandItems.Length; i++){
					// playerInventory is read with the same index as allLandItems, so the two
					// arrays must list items in the same order.
					if(GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerInventory[i].owned == true && allLandItems[i].itemType == typesOfItems.house){
						GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerInventory[i].owned = false;
						theScore += allLandItems[i].itemPrice;
					}
				}
				break;
			
			case typesOfItems.pet:
				Destroy(GameObject.FindGameObjectWithTag("ITEM_PET"), 0.1f);
				for(int i = 0; i < allLandItems.Length; i++){
					if(GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerInventory[i].owned == true && allLandItems[i].itemType == typesOfItems.pet){
						GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerInventory[i].owned = false;
						theScore += allLandItems[i].itemPrice;
					}
				}
				break;
			
			case typesOfItems.mining:
				Destroy(GameObject.FindGameObjectWithTag("ITEM_MINING"), 0.1f);
				for(int i = 0; i < allLandItems.Length; i++){
					if(GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerInventory[i].owned == true && allLandItems[i].itemType == typesOfItems.mining){
						GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerInventory[i].owned = false;
						theScore += allLandItems[i].itemPrice;
					}
				}
				break;
				
			case typesOfItems.trade:
				Destroy(GameObject.FindGameObjectWithTag("ITEM_TRADE"), 0.1f);
				for(int i = 0; i < allLandItems.Length; i++){
					if(GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerInventory[i].owned == true && allLandItems[i].itemType == typesOfItems.trade){
						GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerInventory[i].owned = false;
						theScore += allLandItems[i].itemPrice;
					}
				}
				break;
			
			case typesOfItems.water:
				Destroy(GameObject.FindGameObjectWithTag("ITEM_WATER"), 0.1f);
				for(int i = 0; i < allLandItems.Length; i++){
					if(GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerInventory[i].owned == true && allLandItems[i].itemType == typesOfItems.water){
						GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerInventory[i].owned = false;
						theScore += allLandItems[i].itemPrice;
					}
				}
				break;
				
			case typesOfItems.decorations:
				Destroy(GameObject.FindGameObjectWithTag("ITEM_DECOR"), 0.1f);
				for(int i = 0; i < allLandItems.Length; i++){
					if(GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerInventory[i].owned == true && allLandItems[i].itemType == typesOfItems.decorations){
						GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerInventory[i].owned = false;
						theScore += allLandItems[i].itemPrice;
					}
				}
				break;
				
			case typesOfItems.fire:
				Destroy(GameObject.FindGameObjectWithTag("ITEM_FIRE"), 0.1f);
				for(int i = 0; i < allLandItems.Length; i++){
					if(GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerInventory[i].owned == true && allLandItems[i].itemType == typesOfItems.fire){
						GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerInventory[i].owned = false;
						theScore += allLandItems[i].itemPrice;
					}
				}				
				break;
				
			default:
				break;
		}
		
		//Pay the bill
		theScore -= theItem.itemPrice;
		GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerScore = theScore;
		// Ownership is set after the refund loop, so it is not cleared even when the bought item
		// was already owned.
		GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerInventory[itemID].owned = true;
			
		//Display the Item
		GameObject theNewItem = (GameObject)Instantiate(theItem.itemWorldGraphic, theItem.itemGraphicLocation[theCurrentWorld], Quaternion.Euler(90, 0, 180));
		theNewItem.transform.localScale = theNewItem.transform.localScale * theItem.itemGraphicScale[theCurrentWorld];
			
		//Update Score for Display
		DisplayScore();
	}
	
	public void DisplayScore(){
		// No score is passed; the score display is only told to display.
		GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent<uimanager>().theScoreDisplay.Display();
	}
	
	/// <summary>
	/// Owned flags and theScore change here, and the score is written back to playerstats as
	/// PurchaseItem does; no objects are destroyed.
	/// </summary>
	public void RefundAllItems()
	{
		// Example: with owned items priced 40 and 70 and a score of 10, the loop clears both and
		// the score becomes 120.
		for (int i = 0; i < allLandItems.Length; i++)
			{
			if (GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerInventory[i].owned == true)
				{
				GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerInventory[i].owned = false;
				theScore += allLandItems[i].itemPrice;
				}
			}
		GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().playerScore = theScore;
	}
}
