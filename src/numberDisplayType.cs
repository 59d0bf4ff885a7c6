using System;
using UnityEngine;

/// <summary>
/// Serializable so the inspector can choose whether this shows time or score.
/// </summary>
[Serializable]
public partial class numberDisplayType
{
	public GameObject theNumberObject;

	public bool isTimeDisplay;

	public int theCurrentNumber;

	public int tempNumber;

	public numberDisplayType()
	{
	}

	public virtual void Display()
	{
		int num = 0;
		if (isTimeDisplay)
		{
			if (GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent(typeof(LevelManager)))
			{
				theCurrentNumber = ((LevelManager)GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent(typeof(LevelManager))).timeRemaining;
			}
			// The time counter is right-aligned: it shifts 2 left per digit, so 120 starts at
			// screen width minus 7.
			Vector3 vector = new Vector3(((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).GetScreenWidthAsVector() - 1f - theCurrentNumber.ToString().Length * 2f, 10f, -8.8f);
			// Older time numerals are destroyed before drawing anew, so only one counter is shown
			// at a time.
			if (GameObject.FindGameObjectsWithTag("UI_TIME") != null)
			{
				num = 0;
				while (num < GameObject.FindGameObjectsWithTag("UI_TIME").Length)
				{
					UnityEngine.Object.Destroy(GameObject.FindGameObjectsWithTag("UI_TIME")[num], 0.001f);
					num++;
				}
			}
			theNumberObject = ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).CreateNumeralObject(theCurrentNumber, vector, "UI_TIME");
			return;
		}
		// The level manager's score is used first; the land manager's is used only when there is
		// no game manager.
		if (GameObject.FindGameObjectWithTag("GAMEMANAGER") != null)
		{
			theCurrentNumber = ((LevelManager)GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent(typeof(LevelManager))).score;
		}
		else if (GameObject.FindGameObjectWithTag("LANDMANAGER") != null)
		{
			theCurrentNumber = ((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).theScore;
		}
		Vector3 vector2 = new Vector3((((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).GetScreenWidthAsVector() - 2f) * -1f, 10f, -9f);
		if (((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).behaviorType == enum_typesOfUIBehaviors.land)
		{
			// In land behavior the score is centered: 0.6 left per digit beyond the first, so 250
			// starts at x -1.2.
			vector2 = new Vector3(-0.6f * theCurrentNumber.ToString().Length + 0.6f, 10f, -8.8f);
		}
		float screenWidth = ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).GetScreenWidthAsVector();
		float num2 = Mathf.Abs(vector2.x + 4f);
		// If the counter would run past the screen edge it moves 10 back toward the center.
		if (!(screenWidth >= num2))
		{
			if (!(vector2.x >= 0f))
			{
				vector2.x = vector2.x + 10f;
			}
			else
			{
				vector2.x = vector2.x - 10f;
			}
		}
		if (GameObject.FindGameObjectsWithTag("UI_SCORE") != null)
		{
			num = 0;
			while (num < GameObject.FindGameObjectsWithTag("UI_SCORE").Length)
			{
				UnityEngine.Object.Destroy(GameObject.FindGameObjectsWithTag("UI_SCORE")[num], 0.001f);
				num++;
			}
		}
		theNumberObject = ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).CreateNumeralObject(theCurrentNumber, vector2, "UI_SCORE");
	}

	public virtual void Clear()
	{
		int num = 0;
		if (isTimeDisplay)
		{
			if (GameObject.FindGameObjectsWithTag("UI_TIME") != null)
			{
				num = 0;
				while (num < GameObject.FindGameObjectsWithTag("UI_TIME").Length)
				{
					UnityEngine.Object.Destroy(GameObject.FindGameObjectsWithTag("UI_TIME")[num], 0.001f);
					num++;
				}
			}
		}
		else if (GameObject.FindGameObjectsWithTag("UI_SCORE") != null)
		{
			num = 0;
			while (num < GameObject.FindGameObjectsWithTag("UI_SCORE").Length)
			{
				UnityEngine.Object.Destroy(GameObject.FindGameObjectsWithTag("UI_SCORE")[num], 0.001f);
				num++;
			}
		}
	}
}
