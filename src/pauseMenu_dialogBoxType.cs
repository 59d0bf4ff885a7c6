/*
 * Shows and dismisses the pause dialog. Display slows game time almost to a stop and builds a
 * parent object named "PauseMenu" holding a background, a title and three tagged button quads.
 * Clear restores normal time, destroys that parent and then applies specialEffects, which for
 * mainMenu loads the start scene. The UI manager's uiIsOpen flag is set on open and cleared on
 * close.
 */
using System;
using UnityEngine;

[Serializable]
public partial class pauseMenu_dialogBoxType
{
	public GameObject text_text_gameObject;

	public GameObject text_resume_gameobject;

	public GameObject text_calibrate_gameobject;

	public GameObject text_quit_gameobject;

	public Texture2D text_resume;

	public Texture2D text_calibrate;

	public Texture2D text_quit;

	public override void Display()
	{
		((uimanager)theUIManager.GetComponent(typeof(uimanager))).uiIsOpen = true;
		// Time is slowed to 0.001 rather than 0, so time-scaled code still advances very slowly
		// while paused.
		Time.timeScale = 0.001f;
		dialogBoxGameObject = new GameObject();
		dialogBoxGameObject.transform.name = "PauseMenu";
		GameObject gameObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
		// The background is the only quad left unrotated. It sits at z -7, the title at -7.5 and
		// the buttons at -8, so the layers keep a fixed depth order.
		gameObject.transform.position = new Vector3(0f, 0f, -7f);
		gameObject.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		gameObject.transform.localScale = new Vector3(40f, 40f, 0.2f);
		gameObject.renderer.material = buttonMaterial;
		gameObject.renderer.material.SetTexture("_MainTex", dialogBoxScrollTexture);
		gameObject.layer = 8;
		gameObject.transform.name = "menu_background";
		text_text_gameObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
		text_text_gameObject.transform.position = new Vector3(0f, 6.5f, -7.5f);
		text_text_gameObject.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
		text_text_gameObject.transform.localScale = new Vector3(20f, 20f, 0.2f);
		text_text_gameObject.renderer.material = buttonMaterial;
		text_text_gameObject.renderer.material.SetTexture("_MainTex", dialogBoxTexture);
		text_text_gameObject.layer = 8;
		text_text_gameObject.transform.name = "menu_title";
		text_resume_gameobject = GameObject.CreatePrimitive(PrimitiveType.Quad);
		// The three buttons sit in one row at y = -2, at x = -12, 0 and 12.
		text_resume_gameobject.transform.position = new Vector3(-12f, -2f, -8f);
		text_resume_gameobject.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
		text_resume_gameobject.transform.localScale = new Vector3(9f, 9f, 0.2f);
		text_resume_gameobject.renderer.material = buttonMaterial;
		text_resume_gameobject.renderer.material.SetTexture("_MainTex", text_resume);
		text_resume_gameobject.layer = 8;
		text_resume_gameobject.transform.name = "button_resume";
		// Each button gets its own tag, so it can be found by tag apart from the other two.
		text_resume_gameobject.tag = "UI_PAUSE_RESUME";
		text_calibrate_gameobject = GameObject.CreatePrimitive(PrimitiveType.Quad);
		text_calibrate_gameobject.transform.position = new Vector3(0f, -2f, -8f);
		text_calibrate_gameobject.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
		text_calibrate_gameobject.transform.localScale = new Vector3(9f, 9f, 0.2f);
		text_calibrate_gameobject.renderer.material = buttonMaterial;
		text_calibrate_gameobject.renderer.material.SetTexture("_MainTex", text_calibrate);
		text_calibrate_gameobject.layer = 8;
		text_calibrate_gameobject.transform.name = "button_calibrate";
		text_calibrate_gameobject.tag = "UI_PAUSE_CALIBRATE";
		text_quit_gameobject = GameObject.CreatePrimitive(PrimitiveType.Quad);
		text_quit_gameobject.transform.position = new Vector3(12f, -2f, -8f);
		text_quit_gameobject.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
		text_quit_gameobject.transform.localScale = new Vector3(9f, 9f, 0.2f);
		text_quit_gameobject.renderer.material = buttonMaterial;
		text_quit_gameobject.renderer.material.SetTexture("_MainTex", text_quit);
		text_quit_gameobject.layer = 8;
		text_quit_gameobject.transform.name = "button_quit";
		text_quit_gameobject.tag = "UI_PAUSE_QUIT";
		// Every piece is parented to dialogBoxGameObject, so the single Destroy in Clear removes
		// the whole dialog.
		gameObject.transform.parent = dialogBoxGameObject.transform;
		text_resume_gameobject.transform.parent = dialogBoxGameObject.transform;
		text_calibrate_gameobject.transform.parent = dialogBoxGameObject.transform;
		text_quit_gameobject.transform.parent = dialogBoxGameObject.transform;
		text_text_gameObject.transform.parent = dialogBoxGameObject.transform;
	}

	public override void Clear()
	{
		((uimanager)theUIManager.GetComponent(typeof(uimanager))).uiIsOpen = false;
		// Normal time is restored before the dialog is destroyed, whatever specialEffects holds.
		Time.timeScale = 1f;
		if (dialogBoxGameObject != null)
		{
			((uimanager)theUIManager.GetComponent(typeof(uimanager))).uiIsOpen = false;
			UnityEngine.Object.Destroy(dialogBoxGameObject, 0.0001f);
		}
		// For none and restartLevel the method stops here with no further action. For mainMenu the
		// start scene is loaded.
		switch (specialEffects)
		{
		case enum_dialogBoxEffects.none:
			return;
		case enum_dialogBoxEffects.restartLevel:
			return;
		case enum_dialogBoxEffects.resumeGame:
			UnityEngine.Object.Destroy(dialogBoxGameObject, 0.0001f);
			Time.timeScale = 1f;
			return;
		case enum_dialogBoxEffects.mainMenu:
			Application.LoadLevel("startMenu");
			return;
		}
	}
}
