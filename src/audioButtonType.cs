/*
 * Builds and refreshes a cube-shaped on-screen toggle for either music or sound effects, reading
 * and writing the enabled flags on the uimanager component of theUIManager. CreateButton keeps the
 * button's x position within the screen width reported by the uimanager, spawns a cube on layer 8
 * with a tag that depends on buttonType, and picks the on or off texture from the current flag.
 * For music it also starts the level, land or overworld track. ToggleButton flips the flag, saves
 * it to PlayerPrefs and calls ClearButton, which destroys the current cube and calls CreateButton
 * so the texture matches the new state.
 */
using System;
using UnityEngine;

[Serializable]
public partial class audioButtonType
{
	public GameObject playerStatsObject;

	public GameObject theUIManager;

	/// <summary>
	/// Requested world position; CreateButton may overwrite its x in place when it lies off screen,
	/// so the clamped value persists for later rebuilds.
	/// </summary>
	public Vector3 buttonLocation;

	public GameObject buttonGameObject;

	/// <summary>
	/// Chooses the branch in CreateButton and ToggleButton: music on one side, and every other
	/// value is handled as the sound button.
	/// </summary>
	public enum_audioButtonTypes buttonType;

	public Material buttonMaterial;

	/// <summary>
	/// Texture shown while music is enabled; buttonNoMusicTex is its off state, and the two sound
	/// textures pair up the same way.
	/// </summary>
	public Texture2D buttonMusicTex;

	public Texture2D buttonNoMusicTex;

	public Texture2D buttonSoundTex;

	public Texture2D buttonNoSoundTex;

	public bool soundIsEnabled;

	public bool musicIsEnabled;

	/// <summary>
	/// Needs theUIManager assigned and a live object tagged UIMANAGER; ClearButton calls it again
	/// after each toggle, so it is also the refresh path.
	/// </summary>
	public virtual void CreateButton()
	{
		float screenWidth = 0f;
		if (buttonType == enum_audioButtonTypes.music)
		{
			// The screen width comes back as a float in world units and bounds the button's x on
			// both sides of centre.
			screenWidth = ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).GetScreenWidthAsVector();
			// Only an x beyond the screen edge is moved, to 2.5 inside it on the same side: with
			// width 10, x = 12 becomes 7.5, x = -12 becomes -7.5, and x = 8 is kept.
			if (!(screenWidth >= Mathf.Abs(buttonLocation.x)))
			{
				if (!(buttonLocation.x >= 0f))
				{
					buttonLocation.x = (screenWidth - 2.5f) * -1f;
				}
				else
				{
					buttonLocation.x = screenWidth - 2.5f;
				}
			}
			// The 3.5 by 3.5 cube is rotated 180 degrees about z and placed on layer 8, the same
			// rotation and layer used by the dialog cubes.
			buttonGameObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
			buttonGameObject.transform.position = buttonLocation;
			buttonGameObject.transform.localScale = new Vector3(3.5f, 3.5f, 0.2f);
			buttonGameObject.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
			buttonGameObject.renderer.material = buttonMaterial;
			buttonGameObject.layer = 8;
			// The tag tells the two buttons apart as scene objects; the sound button gets UI_AUDIO
			// instead.
			buttonGameObject.tag = "UI_MUSIC";
			// Only when music is on does creation start playback: the first of GAMEMANAGER,
			// LANDMANAGER and WORLDMANAGER that exists and has a musicFile supplies the clip,
			// played looping at half volume; if none has one, the audio source is left as it was.
			if (((uimanager)theUIManager.GetComponent(typeof(uimanager))).musicIsEnabled)
			{
				buttonGameObject.renderer.material.SetTexture("_MainTex", buttonMusicTex);
				if (GameObject.FindGameObjectWithTag("GAMEMANAGER") && ((LevelManager)GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent(typeof(LevelManager))).musicFile)
				{
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.clip = ((LevelManager)GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent(typeof(LevelManager))).musicFile;
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.volume = 0.5f;
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.Play();
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.loop = true;
				}
				else if (GameObject.FindGameObjectWithTag("LANDMANAGER") && ((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).musicFile)
				{
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.clip = ((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).musicFile;
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.volume = 0.5f;
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.Play();
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.loop = true;
				}
				else if (GameObject.FindGameObjectWithTag("WORLDMANAGER") && ((overworld)GameObject.FindGameObjectWithTag("WORLDMANAGER").GetComponent(typeof(overworld))).musicFile)
				{
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.clip = ((overworld)GameObject.FindGameObjectWithTag("WORLDMANAGER").GetComponent(typeof(overworld))).musicFile;
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.volume = 0.5f;
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.Play();
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.loop = true;
				}
			}
			else
			{
				// The off state only swaps the texture; stopping playback happens in ToggleButton.
				buttonGameObject.renderer.material.SetTexture("_MainTex", buttonNoMusicTex);
			}
		}
		else
		{
			// The sound branch repeats the same clamp and cube setup, differing only in tag and
			// textures, and never touches the audio source.
			screenWidth = ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).GetScreenWidthAsVector();
			if (!(screenWidth >= Mathf.Abs(buttonLocation.x)))
			{
				if (!(buttonLocation.x >= 0f))
				{
					buttonLocation.x = (screenWidth - 2.5f) * -1f;
				}
				else
				{
					buttonLocation.x = screenWidth - 2.5f;
				}
			}
			buttonGameObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
			buttonGameObject.transform.position = buttonLocation;
			buttonGameObject.transform.localScale = new Vector3(3.5f, 3.5f, 0.2f);
			buttonGameObject.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
			buttonGameObject.renderer.material = buttonMaterial;
			buttonGameObject.layer = 8;
			buttonGameObject.tag = "UI_AUDIO";
			if (((uimanager)theUIManager.GetComponent(typeof(uimanager))).soundIsEnabled)
			{
				buttonGameObject.renderer.material.SetTexture("_MainTex", buttonSoundTex);
			}
			else
			{
				buttonGameObject.renderer.material.SetTexture("_MainTex", buttonNoSoundTex);
			}
		}
	}

	/// <summary>
	/// Flips the matching uimanager flag, stores it as 0 or 1 under musicEnabled or soundEnabled,
	/// then rebuilds the cube through ClearButton so its texture follows the new flag.
	/// </summary>
	public virtual void ToggleButton()
	{
		if (buttonType == enum_audioButtonTypes.music)
		{
			if (((uimanager)theUIManager.GetComponent(typeof(uimanager))).musicIsEnabled)
			{
				((uimanager)theUIManager.GetComponent(typeof(uimanager))).musicIsEnabled = false;
				// Turning music off stops the shared audio source here, because CreateButton's off
				// branch does not.
				PlayerPrefs.SetInt("musicEnabled", 0);
				((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.Stop();
				ClearButton();
			}
			else
			{
				((uimanager)theUIManager.GetComponent(typeof(uimanager))).musicIsEnabled = true;
				PlayerPrefs.SetInt("musicEnabled", 1);
				// Turning music on checks the same three managers in the same order as
				// CreateButton and plays the first available musicFile looping at half volume.
				if (GameObject.FindGameObjectWithTag("GAMEMANAGER") && ((LevelManager)GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent(typeof(LevelManager))).musicFile)
				{
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.clip = ((LevelManager)GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent(typeof(LevelManager))).musicFile;
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.Play();
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.loop = true;
					((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).theAudioSource.volume = 0.5f;
				}
				else if (GameObject.FindGameObjectWithTag("LANDMANAGER") && ((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).musicFile)
				{
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.clip = ((LandManager)GameObject.FindGameObjectWithTag("LANDMANAGER").GetComponent(typeof(LandManager))).musicFile;
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.Play();
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.loop = true;
					((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).theAudioSource.volume = 0.5f;
				}
				else if (GameObject.FindGameObjectWithTag("WORLDMANAGER") && ((overworld)GameObject.FindGameObjectWithTag("WORLDMANAGER").GetComponent(typeof(overworld))).musicFile)
				{
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.clip = ((overworld)GameObject.FindGameObjectWithTag("WORLDMANAGER").GetComponent(typeof(overworld))).musicFile;
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.Play();
					((uimanager)theUIManager.GetComponent(typeof(uimanager))).theAudioSource.loop = true;
					((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).theAudioSource.volume = 0.5f;
				}
				ClearButton();
			}
		}
		else if (((uimanager)theUIManager.GetComponent(typeof(uimanager))).soundIsEnabled)
		{
			((uimanager)theUIManager.GetComponent(typeof(uimanager))).soundIsEnabled = false;
			// The sound toggle only changes the flag and the stored preference; nothing in this
			// class plays or mutes sound effects.
			PlayerPrefs.SetInt("soundEnabled", 0);
			ClearButton();
		}
		else
		{
			((uimanager)theUIManager.GetComponent(typeof(uimanager))).soundIsEnabled = true;
			PlayerPrefs.SetInt("soundEnabled", 1);
			ClearButton();
		}
	}

	/// <summary>
	/// Does nothing before the first CreateButton, while buttonGameObject is still null; otherwise
	/// it schedules the old cube's destruction 0.01 seconds later and builds the replacement at
	/// once, so both exist for that short interval.
	/// </summary>
	public virtual void ClearButton()
	{
		if (buttonGameObject != null)
		{
			UnityEngine.Object.Destroy(buttonGameObject, 0.01f);
			CreateButton();
		}
	}

}
