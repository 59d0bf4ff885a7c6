/*
 * Extends the dialog box with the pause menu's resume, quit and calibrate objects and its music
 * and audio on and off objects. It also holds two audio buttons that are built when an instance is
 * constructed.
 */
using System;
using UnityEngine;

public partial class pauseMenu_dialogBoxType : dialogBoxType
{
    public GameObject resumeGameObject;
    public GameObject quitGameObject;
    public GameObject calibrateGameObject;
    public GameObject musicOn;
    public GameObject musicOff;
    public GameObject audioOn;
    public GameObject audioOff;
    public audioButtonType[] pausemenu_audioButtons = { new audioButtonType(),new audioButtonType(), };
}
