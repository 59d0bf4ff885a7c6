/*
 * Draws a numeric HUD readout, either the time left or the score, as numeral objects that the UI
 * manager builds. Each Display call reads the current value from the scene's manager, works out a
 * screen position from the UI manager's screen width, removes the old numerals carrying this
 * readout's tag and creates new ones. Clear removes the numerals of the matching tag only. All
 * collaborators are found by tag on every call.
 */
using System;
using UnityEngine;

[Serializable]
public partial class numberDisplayType
{
	public GameObject theNumberObject;

	/// <summary>
	/// Picks the kind of readout: true means time with the UI_TIME tag, false means score with the
	/// UI_SCORE tag.
	/// </summary>
	public bool isTimeDisplay;

	public int theCurrentNumber;

	public int tempNumber;

	public virtual void Display()
	{
		int counter = 0;
		if (isTimeDisplay)
		{
			// If the LevelManager component is missing, theCurrentNumber keeps its previous value.
			if (GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent(typeof(LevelManager)))
			{
				theCurrentNumber = ((LevelManager)GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent(typeof(LevelManager))).timeRemaining;
			}
			// The number is right-aligned: more digits move it left. With a width of 20 and a time
			// of 45 (2 digits), x = 20 - 1 - 4 = 15.
			Vector3 timeLocation = new Vector3(((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).GetScreenWidthAsVector() - 1f - theCurrentNumber.ToString().Length * 2f, 10f, -8.8f);
			if (GameObject.FindGameObjectsWithTag("UI_TIME") != null)
			{
				counter = 0;
				while (counter < GameObject.FindGameObjectsWithTag("UI_TIME").Length)
				{
					// The destroy is deferred, so the old numerals are only queued for removal.
					// The numerals created just below carry the same tag but are not affected.
					UnityEngine.Object.Destroy(GameObject.FindGameObjectsWithTag("UI_TIME")[counter], 0.001f);
					counter++;
				}
			}
			theNumberObject = ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).CreateNumeralObject(theCurrentNumber, timeLocation, "UI_TIME");
			return;
		}
		// The level manager's score takes priority. If neither manager exists, the previous number
		// is shown again.
		if (GameObject.FindGameObjectWithTag("GAMEMANAGER") != null)
		{
			theCurrentNumber = ((LevelManager)GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent(typeof(LevelManager))).score;
		}
		else if (GameObject.FindGameObjectWithTag("LANDMANAGER") != null)
		{
			theCurrentNumber = ((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).theScore;
		}
		// The default score position is on the left edge, at x = -(width - 2).
		Vector3 scoreLocation = new Vector3((((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).GetScreenWidthAsVector() - 2f) * -1f, 10f, -9f);
		if (((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).behaviorType == enum_typesOfUIBehaviors.land)
		{
			// In land behavior the score is centred by its digit count. For 3 digits, x = -1.8 +
			// 0.6 = -1.2.
			scoreLocation = new Vector3(-0.6f * theCurrentNumber.ToString().Length + 0.6f, 10f, -8.8f);
		}
		float screenWidth = ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).GetScreenWidthAsVector();
		float distanceFromCenter = Mathf.Abs(scoreLocation.x + 4f);
		// When the offset position |x + 4| is wider than the screen width, x is shifted 10 units
		// toward the other side. With a width of 2.5 and x = -0.5, |3.5| > 2.5, so x becomes 9.5.
		if (!(screenWidth >= distanceFromCenter))
		{
			if (!(scoreLocation.x >= 0f))
			{
				scoreLocation.x = scoreLocation.x + 10f;
			}
			else
			{
				scoreLocation.x = scoreLocation.x - 10f;
			}
		}
		if (GameObject.FindGameObjectsWithTag("UI_SCORE") != null)
		{
			counter = 0;
			while (counter < GameObject.FindGameObjectsWithTag("UI_SCORE").Length)
			{
				UnityEngine.Object.Destroy(GameObject.FindGameObjectsWithTag("UI_SCORE")[counter], 0.001f);
				counter++;
			}
		}
		theNumberObject = ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).CreateNumeralObject(theCurrentNumber, scoreLocation, "UI_SCORE");
	}

	public virtual void Clear()
	{
		int counter = 0;
		// Only the numerals of this readout's own kind are removed. The other readout's numerals
		// stay on screen.
		if (isTimeDisplay)
		{
			if (GameObject.FindGameObjectsWithTag("UI_TIME") != null)
			{
				counter = 0;
				while (counter < GameObject.FindGameObjectsWithTag("UI_TIME").Length)
				{
					UnityEngine.Object.Destroy(GameObject.FindGameObjectsWithTag("UI_TIME")[counter], 0.001f);
					counter++;
				}
			}
		}
		else if (GameObject.FindGameObjectsWithTag("UI_SCORE") != null)
		{
			counter = 0;
			while (counter < GameObject.FindGameObjectsWithTag("UI_SCORE").Length)
			{
				UnityEngine.Object.Destroy(GameObject.FindGameObjectsWithTag("UI_SCORE")[counter], 0.001f);
				counter++;
			}
		}
	}
}
