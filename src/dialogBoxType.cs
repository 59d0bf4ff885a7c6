/*
 * Shows a full-screen modal dialog made of two textured cubes and closes it again, with an
 * optional effect applied on close. Display marks the uimanager UI as open, slows Time.timeScale
 * to 0.001 and builds a backing scroll cube parented under the dialog cube. Clear applies
 * specialEffects and then, if the dialog exists, undoes the flag and time scale, unpauses the
 * LevelManager and destroys the dialog along with its child scroll.
 */
using System;
using UnityEngine;

[Serializable]
public partial class dialogBoxType
{
	public Texture2D dialogBoxTexture;

	public Texture2D dialogBoxScrollTexture;

	public GameObject dialogBoxGameObject;

	public Material buttonMaterial;

	public enum_dialogBoxEffects specialEffects;

	public GameObject theUIManager;

	public string UITag;

	public virtual void Display()
	{
		((uimanager)theUIManager.GetComponent(typeof(uimanager))).uiIsOpen = true;
		// A scale of 0.001 leaves the game running at a thousandth of normal speed rather than
		// stopped; Clear sets it back to 1.
		Time.timeScale = 0.001f;
		GameObject scrollGameObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
		scrollGameObject.transform.position = new Vector3(0f, 0f, -8.8f);
		scrollGameObject.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
		scrollGameObject.transform.localScale = new Vector3(40f, 40f, 0.2f);
		scrollGameObject.renderer.material = buttonMaterial;
		scrollGameObject.renderer.material.SetTexture("_MainTex", dialogBoxScrollTexture);
		scrollGameObject.layer = 8;
		scrollGameObject.tag = UITag;
		dialogBoxGameObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
		dialogBoxGameObject.transform.position = new Vector3(0f, 0f, -9f);
		dialogBoxGameObject.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
		dialogBoxGameObject.transform.localScale = new Vector3(40f, 40f, 0.2f);
		dialogBoxGameObject.renderer.material = buttonMaterial;
		dialogBoxGameObject.renderer.material.SetTexture("_MainTex", dialogBoxTexture);
		dialogBoxGameObject.layer = 8;
		dialogBoxGameObject.tag = UITag;
		// Parenting the scroll to the dialog cube lets the single Destroy in Clear remove both.
		scrollGameObject.transform.parent = dialogBoxGameObject.transform;
	}

	public virtual void Clear()
	{
		// The effect runs before the null check, so restartLevel or calibrate act even if Display
		// was never called; restartLevel reloads the current scene by its name.
		enum_dialogBoxEffects effect = specialEffects;
		if (effect == enum_dialogBoxEffects.none)
		{
		}
		else if (effect == enum_dialogBoxEffects.restartLevel)
		{
			Application.LoadLevel(Application.loadedLevelName);
		}
		else if (effect == enum_dialogBoxEffects.calibrate)
		{
			((uimanager)theUIManager.GetComponent(typeof(uimanager))).SetPhoneOrientation();
		}
		if (dialogBoxGameObject != null)
		{
			((uimanager)theUIManager.GetComponent(typeof(uimanager))).uiIsOpen = false;
			Time.timeScale = 1f;
			// Only the LevelManager on GAMEMANAGER is unpaused; scenes without that tag skip this
			// step.
			if (GameObject.FindGameObjectWithTag("GAMEMANAGER") && ((LevelManager)GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent(typeof(LevelManager))).isGamePaused)
			{
				((LevelManager)GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent(typeof(LevelManager))).isGamePaused = false;
			}
			UnityEngine.Object.Destroy(dialogBoxGameObject, 0.0001f);
		}
	}

}
