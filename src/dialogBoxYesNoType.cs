/*
 * Extends the modal dialog with yes and no buttons, an optional score readout and a yes action
 * chosen by yesEffect. Display builds the same scroll and dialog cubes as dialogBoxType.Display
 * and adds two 5-unit button cubes. When display_optionalScores is set, it also shows the current
 * and stored survival scores and records a new high score. Yes dispatches on yesEffect: the
 * merchant values set the current world on the LandManager and playerstats, close the dialog,
 * refund items and load the overworld scene, while buyfull opens an external store address. No and
 * Clear only close the dialog, without the specialEffects handling of dialogBoxType.Clear.
 */
using System;
using UnityEngine;

[Serializable]
public partial class dialogBoxYesNoType
{
	public Texture2D yesTexture;

	public Texture2D noTexture;

	/// <summary>
	/// When true, Display fills the two score fields and creates numeral objects for them; the
	/// current score is read from the LevelManager, so an object tagged GAMEMANAGER must exist in
	/// that case.
	/// </summary>
	public bool display_optionalScores;

	public int optional_highScore;

	public int optional_currentScore;

	/// <summary>
	/// Numeral objects made by uimanager.CreateNumeralObject; unlike the yes and no cubes, they are
	/// not reparented under the dialog.
	/// </summary>
	public GameObject highScoreGameObject;

	public GameObject currentScoreGameObject;

	/// <summary>
	/// Chooses the action in Yes; a value not matched there leaves Yes doing nothing, and the
	/// dialog stays open.
	/// </summary>
	public enum_DialogYesNoEffects yesEffect;

	public override void Display()
	{
		((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).uiIsOpen = true;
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
		// The yes and no cubes sit at x = 11.5 and -11.5, 5 below centre, at z -9.5, a different
		// depth from the dialog at -9 and the scroll at -8.8.
		yesGameObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
		yesGameObject.transform.position = new Vector3(11.5f, -5f, -9.5f);
		yesGameObject.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
		yesGameObject.transform.localScale = new Vector3(5f, 5f, 0.2f);
		yesGameObject.renderer.material = buttonMaterial;
		yesGameObject.renderer.material.SetTexture("_MainTex", yesTexture);
		yesGameObject.layer = 8;
		yesGameObject.tag = UITag;
		noGameObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
		noGameObject.transform.position = new Vector3(-11.5f, -5f, -9.5f);
		noGameObject.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
		noGameObject.transform.localScale = new Vector3(5f, 5f, 0.2f);
		noGameObject.renderer.material = buttonMaterial;
		noGameObject.renderer.material.SetTexture("_MainTex", noTexture);
		noGameObject.layer = 8;
		noGameObject.tag = UITag;
		// PlayerPrefs.GetInt returns 0 when player_survivalHigh has never been saved, so any first
		// score above 0 becomes the record.
		if (display_optionalScores)
		{
			optional_currentScore = ((LevelManager)GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent(typeof(LevelManager))).score;
			optional_highScore = PlayerPrefs.GetInt("player_survivalHigh");
			// Both numerals are drawn before the record is updated, so the readout shows the
			// previous high: a current 120 against a stored 90 shows 90 and 120, and then 120 is
			// saved.
			highScoreGameObject = ((uimanager)theUIManager.GetComponent(typeof(uimanager))).CreateNumeralObject(optional_highScore, new Vector3(-8.75f, 0.25f, -9.5f), "UI_TIME");
			currentScoreGameObject = ((uimanager)theUIManager.GetComponent(typeof(uimanager))).CreateNumeralObject(optional_currentScore, new Vector3(-8.75f, 3.75f, -9.5f), "UI_TIME");
			// An equal score is not saved; a new record goes both to
			// playerstats.survival_highScore and to PlayerPrefs.
			if (optional_currentScore > optional_highScore)
			{
				((playerstats)GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).survival_highScore = optional_currentScore;
				PlayerPrefs.SetInt("player_survivalHigh", optional_currentScore);
			}
		}
		// Parenting comes last so that the later Destroy of dialogBoxGameObject also removes the
		// scroll and both buttons.
		scrollGameObject.transform.parent = dialogBoxGameObject.transform;
		yesGameObject.transform.parent = dialogBoxGameObject.transform;
		noGameObject.transform.parent = dialogBoxGameObject.transform;
	}

	public virtual void Yes()
	{
		// Each merchant case writes its index to both LandManager.theCurrentWorld and
		// playerstats.currentWorld, so merchant3 stores 3 in both before the overworld scene
		// loads.
		enum_DialogYesNoEffects effect = yesEffect;
		if (effect == enum_DialogYesNoEffects.merchant0)
		{
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).theCurrentWorld = 0;
			((playerstats)GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).currentWorld = 0;
			// Clear runs before the refund and the scene load, restoring uiIsOpen and a time scale
			// of 1 before the scene changes.
			Clear();
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).RefundAllItems();
			Application.LoadLevel("overworld");
		}
		else if (effect == enum_DialogYesNoEffects.merchant1)
		{
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).theCurrentWorld = 1;
			((playerstats)GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).currentWorld = 1;
			Clear();
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).RefundAllItems();
			Application.LoadLevel("overworld");
		}
		else if (effect == enum_DialogYesNoEffects.merchant2)
		{
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).theCurrentWorld = 2;
			((playerstats)GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).currentWorld = 2;
			Clear();
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).RefundAllItems();
			Application.LoadLevel("overworld");
		}
		else if (effect == enum_DialogYesNoEffects.merchant3)
		{
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).theCurrentWorld = 3;
			((playerstats)GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).currentWorld = 3;
			Clear();
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).RefundAllItems();
			Application.LoadLevel("overworld");
		}
		else if (effect == enum_DialogYesNoEffects.merchant4)
		{
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).theCurrentWorld = 4;
			((playerstats)GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).currentWorld = 4;
			Clear();
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).RefundAllItems();
			Application.LoadLevel("overworld");
		}
		else if (effect == enum_DialogYesNoEffects.merchant5)
		{
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).theCurrentWorld = 5;
			((playerstats)GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).currentWorld = 5;
			Clear();
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).RefundAllItems();
			Application.LoadLevel("overworld");
		}
		else if (effect == enum_DialogYesNoEffects.merchant6)
		{
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).theCurrentWorld = 6;
			((playerstats)GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).currentWorld = 6;
			Clear();
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).RefundAllItems();
			Application.LoadLevel("overworld");
		}
		else if (effect == enum_DialogYesNoEffects.merchant7)
		{
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).theCurrentWorld = 7;
			((playerstats)GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).currentWorld = 7;
			Clear();
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).RefundAllItems();
			Application.LoadLevel("overworld");
		}
		else if (effect == enum_DialogYesNoEffects.merchant8)
		{
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).theCurrentWorld = 8;
			((playerstats)GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).currentWorld = 8;
			Clear();
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).RefundAllItems();
			Application.LoadLevel("overworld");
		}
		else if (effect == enum_DialogYesNoEffects.merchant9)
		{
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).theCurrentWorld = 9;
			((playerstats)GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).currentWorld = 9;
			Clear();
			((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).RefundAllItems();
			Application.LoadLevel("overworld");
		}
		else if (effect == enum_DialogYesNoEffects.buyfull)
		{
			// buyfull leaves the dialog open and only hands a store address to the platform.
			Application.OpenURL("market://details?id=com.example.fullversion");
		}
	}

	/// <summary>
	/// Declining does nothing beyond closing the dialog.
	/// </summary>
	public virtual void No()
	{
		Clear();
	}

	/// <summary>
	/// Closes only when the dialog exists, restoring uiIsOpen, a time scale of 1 and the
	/// LevelManager pause flag before destroying the dialog tree; specialEffects is not consulted.
	/// </summary>
	public override void Clear()
	{
		if (dialogBoxGameObject != null)
		{
			((uimanager)theUIManager.GetComponent(typeof(uimanager))).uiIsOpen = false;
			Time.timeScale = 1f;
			if (GameObject.FindGameObjectWithTag("GAMEMANAGER") && ((LevelManager)GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent(typeof(LevelManager))).isGamePaused)
			{
				((LevelManager)GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent(typeof(LevelManager))).isGamePaused = false;
			}
			// The tiny delay removes the dialog, its scroll and both buttons almost at once; the
			// score numerals are separate objects and are not part of this tree.
			UnityEngine.Object.Destroy(dialogBoxGameObject, 0.0001f);
		}
	}

}
