/*
 * Builds and acts on one menu button. Display creates two textured quads at menuButtonLocation, a
 * faint background and the button face just in front of it, parents the background to the face and
 * marks the UI manager as open. Clear destroys the face, and with it the background, and marks the
 * UI as closed. ToggleButton branches on db. The start, resume and survival types spawn a
 * player-stats object from the UI manager's prefab that survives scene loads, set its game mode
 * and load a scene. Resume also restores progress saved in PlayerPrefs. theUIManager must carry a
 * uimanager component before any method runs.
 */
using System;
using UnityEngine;

[Serializable]
public partial class menuButtonType
{
	public Texture2D menuButtonTexture;

	public Texture2D menuButtonBackgroundTexture;

	public GameObject menuButtonGameObject;

	public enum_typesOfMenuButtons db;

	public Material buttonMaterial;

	public Vector3 menuButtonLocation;

	public GameObject theUIManager;

	public virtual void Display()
	{
		((uimanager)theUIManager.GetComponent(typeof(uimanager))).uiIsOpen = true;
		// Background quad: it is created first and later parented to the face, so a single Destroy
		// in Clear removes both.
		GameObject gameObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
		gameObject.transform.position = menuButtonLocation;
		gameObject.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
		gameObject.transform.localScale = new Vector3(10f, 10f, 0.2f);
		// The quit type and the type that opens a web page are drawn at 8 units instead of 10. The
		// same check is repeated for the face quad so both layers keep the same size.
		if (db == enum_typesOfMenuButtons.facebook || db == enum_typesOfMenuButtons.quit)
		{
			gameObject.transform.localScale = new Vector3(8f, 8f, 0.2f);
		}
		gameObject.renderer.material = buttonMaterial;
		gameObject.renderer.material.SetTexture("_MainTex", menuButtonBackgroundTexture);
		Color color = gameObject.renderer.material.color;
		// An alpha of 0.2 on the material colour makes the background faint behind the face.
		// Whether this shows depends on the shader in buttonMaterial.
		color.a = 0.2f;
		gameObject.renderer.material.color = color;
		gameObject.layer = 8;
		menuButtonGameObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
		// The face sits 0.2 units further along -z than the background, so the two quads are never
		// at the same depth.
		menuButtonGameObject.transform.position = menuButtonLocation - new Vector3(0f, 0f, 0.2f);
		menuButtonGameObject.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
		menuButtonGameObject.transform.localScale = new Vector3(10f, 10f, 0.2f);
		if (db == enum_typesOfMenuButtons.facebook || db == enum_typesOfMenuButtons.quit)
		{
			menuButtonGameObject.transform.localScale = new Vector3(8f, 8f, 0.2f);
		}
		menuButtonGameObject.renderer.material = buttonMaterial;
		menuButtonGameObject.renderer.material.SetTexture("_MainTex", menuButtonTexture);
		menuButtonGameObject.layer = 8;
		// The parent is set last, after both quads are fully placed.
		gameObject.transform.parent = menuButtonGameObject.transform;
	}

	public virtual void Clear()
	{
		// Without a face object nothing is destroyed and uiIsOpen stays unchanged.
		if (menuButtonGameObject != null)
		{
			((uimanager)theUIManager.GetComponent(typeof(uimanager))).uiIsOpen = false;
			UnityEngine.Object.Destroy(menuButtonGameObject, 0.001f);
		}
	}

	public virtual void ToggleButton()
	{
		GameObject gameObject = null;
		switch (db)
		{
		case enum_typesOfMenuButtons.start:
		{
			// The stats object is placed at (50, 50, 50) and kept across scene loads so the next
			// scene can read the game mode.
			gameObject = (GameObject)UnityEngine.Object.Instantiate(((uimanager)theUIManager.GetComponent(typeof(uimanager))).prefab_playerStats, new Vector3(50f, 50f, 50f), Quaternion.Euler(0f, 0f, 0f));
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
			((playerstats)gameObject.GetComponent(typeof(playerstats))).gameMode = gameModes.normal;
			// A new game wipes every PlayerPrefs key, including the progress that the resume
			// branch reads.
			PlayerPrefs.DeleteAll();
			Application.LoadLevel("Level_001");
			break;
		}
		case enum_typesOfMenuButtons.resume:
		{
			gameObject = (GameObject)UnityEngine.Object.Instantiate(((uimanager)theUIManager.GetComponent(typeof(uimanager))).prefab_playerStats, new Vector3(50f, 50f, 50f), Quaternion.Euler(0f, 0f, 0f));
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
			((playerstats)gameObject.GetComponent(typeof(playerstats))).gameMode = gameModes.normal;
			((playerstats)gameObject.GetComponent(typeof(playerstats))).playerScore = PlayerPrefs.GetInt("player_score");
			((playerstats)gameObject.GetComponent(typeof(playerstats))).currentLevel = PlayerPrefs.GetInt("player_currentLevel");
			((playerstats)gameObject.GetComponent(typeof(playerstats))).currentWorld = PlayerPrefs.GetInt("player_currentWorld");
			// Keys look like "player_inv_3" for slot 3. GetInt returns 0 for a missing key, so an
			// unsaved slot ends up not owned. This loop and the one below use the object found by
			// the OBJ_PLAYERSTATS tag, not the local gameObject.
			for (int i = 0; i < ((playerstats)GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).playerInventory.Length; i++)
			{
				if (PlayerPrefs.GetInt("player_inv_" + i) == 1)
				{
					((playerstats)GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).playerInventory[i].owned = true;
				}
				else
				{
					((playerstats)GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).playerInventory[i].owned = false;
				}
			}
			for (int j = 0; j < ((playerstats)GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).completedLevels.worlds.Length; j++)
			{
				for (int k = 0; k < ((playerstats)GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).completedLevels.worlds[j].completedLevels.Length; k++)
				{
					// Keys look like "world1_level2" for j = 1 and k = 2. Levels are only ever set
					// to true here, never cleared.
					if (PlayerPrefs.GetInt("world" + j + "_" + "level" + k) == 1)
					{
						((playerstats)GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).completedLevels.worlds[j].completedLevels[k] = true;
					}
				}
			}
			Application.LoadLevel("overworld");
			break;
		}
		case enum_typesOfMenuButtons.quit:
			Application.Quit();
			break;
		case enum_typesOfMenuButtons.survival:
		{
			// Survival does not read saved progress and does not clear PlayerPrefs.
			gameObject = (GameObject)UnityEngine.Object.Instantiate(((uimanager)theUIManager.GetComponent(typeof(uimanager))).prefab_playerStats, new Vector3(50f, 50f, 50f), Quaternion.Euler(0f, 0f, 0f));
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
			((playerstats)gameObject.GetComponent(typeof(playerstats))).gameMode = gameModes.survival;
			Application.LoadLevel("Level_Survival");
			break;
		}
		case enum_typesOfMenuButtons.facebook:
			Application.OpenURL("https://social.example/pages/game-page");
			break;
		}
	}
}
