using UnityEngine;

[System.Serializable]
public class allPanTypes{
	public Transform graphicTile;
	public Transform innerSection;
	public Transform[] outerSections;
	public Vector3[] outerSections_Positions;
	
	public bool isAvailable;
}


[System.Serializable]
public class goal_movement : MonoBehaviour {
	
	// VARIABLES:
	public float cameraSpeed = 1;
	
	/// <summary>
	/// Slots may be null; the swap functions skip null and unavailable entries.
	/// </summary>
	public allPanTypes[] availablePans = new allPanTypes[5];
	public int currentPan = 0;
	
	
	
	
	
	// START
	public virtual void  Start (){
		CreatePan();
	}
	
	
	
	
	// UPDATE
	public virtual void  Update (){
		
			
	}
	
	
	
	public virtual void  MoveTheGoal ( float inputAmount , float phoneOrientation  ){
		
		// The difference between the two inputs sets the direction, at 35 units per second per
		// unit of difference, independent of frame rate.
		var transVector = new Vector3(phoneOrientation - inputAmount, 0,0);
		transVector *= 35;
		transVector *= Time.deltaTime;
		
		transform.Translate(transVector);
		
		// make sure the goal isnt moved too far, because we have "invisible" walls..  not yet.
		if (transform.position.x < -20){
			var tempPos = transform.position;
			tempPos.x = -20;
			transform.position = tempPos;
		}
		else if (transform.position.x > 20){
			var tempPos2 = transform.position;
			tempPos2.x = 20;
			transform.position = tempPos2;
		}
	}
	
	
	
	public virtual void  SwapPanBack (){
		
        // ultimately determines if we should keep looking for a pan that is available, else leave the loop
        for (var swapPanNumber = 0;swapPanNumber < availablePans.Length;swapPanNumber++){
        	currentPan--;
        	
        	// restart if decremented too far
        	if (currentPan < 0){
        		currentPan = availablePans.Length-1;
        	}
        	
        	
                        if (availablePans[currentPan] != null && availablePans[currentPan].isAvailable == true){
                            Debug.Log("Setting pan to pan# "+currentPan);
                            break;
                            }
			}
        
        
		// replace the old pan with the new.
		DestroyPan();
		CreatePan();
	}
	
	
	public virtual void  SwapPanForward (){
		
		// ultimately determines if we should keep looking for a pan that is available, else leave the loop
        for (var swapPanNumber = 0;swapPanNumber < availablePans.Length; swapPanNumber++)
        {
            currentPan++;
            if (currentPan > (availablePans.Length-1))
                {
                currentPan = 0;
                }
            
            
		            if (availablePans[currentPan] != null && availablePans[currentPan].isAvailable == true){
		                Debug.Log("Setting pan to pan# "+currentPan);
		                break;
		            }
        }
        
		
		// replace the old pan with the new.
		DestroyPan();
		CreatePan();
	}
	
	
	
	public virtual void  DestroyPan (){
		// destroy existing pan objects
		for(var i = 0; i < transform.childCount; i++) {
			// Destroy waits until the end of the frame, so childCount stays fixed while this loop
			// runs; the new pan made right after is therefore not touched.
			Destroy(transform.GetChild(i).gameObject, 0);
		}
	}
	
	
	
	
	
	public virtual void  CreatePan (){
		
		// reset position
		transform.position = new Vector3(0,-8.5f,0);
		
		
		var angle = Quaternion.LookRotation(Vector3.up, Vector3.back);
		
		// create an object with the selected pan type to go with the goal.
		var newgraphicTile = GameObject.Instantiate(availablePans[currentPan].graphicTile, this.transform.position, angle) as Transform;
		var newInnerSection = GameObject.Instantiate(availablePans[currentPan].innerSection, this.transform.position, this.transform.rotation) as Transform;
		
		newgraphicTile.transform.parent = this.transform;
		newInnerSection.transform.parent = this.transform;
		
		// outer sections might require positioning.
		for (var a = 0; a < availablePans[currentPan].outerSections.Length; a++){
			var newOuterSection = GameObject.Instantiate(availablePans[currentPan].outerSections[a], this.transform.position, this.transform.rotation) as Transform;
			newOuterSection.transform.parent = this.transform;
			// Positions are world coordinates read by the same index, so outerSections_Positions
			// needs at least as many entries as outerSections.
			newOuterSection.transform.position = availablePans[currentPan].outerSections_Positions[a];
		}
		
		
	}
}
