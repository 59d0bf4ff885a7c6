/*
 * Stores an event box rectangle and a visibility flag, with empty virtual Start, Update and OnGUI
 * hooks.
 */
using UnityEngine;

[System.Serializable]
public class allEvents : MonoBehaviour {
	
	
	/// <summary>
	/// Rect takes x, y, width, height, so this box is 450 by 328 with its corner at 50, 25.
	/// </summary>
	public Rect event_displayShape = new Rect(50, 25, 450, 328);
	public bool displayEventBox = false;
	
	
	
	
	
	
	
	
	// START
	public virtual void  Start (){
		
	}
	
	
	// UPDATE
	public virtual void  Update (){
		
	}
	
	
	
	// DRAW
	public virtual void  OnGUI (){
		
	}
}
