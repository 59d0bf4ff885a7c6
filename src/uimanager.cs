/*
 * Runs input and on-screen UI for the kind of scene named by behaviorType: start screen, survival,
 * level, land or overland. Start links each dialog and button of that scene back to this object
 * and displays the first items. Outside the start screen it then waits half a second and creates
 * the two audio buttons. Each frame, Update handles number keys, tilt or horizontal-axis steering
 * of the goal, taps and Escape. Taps go to GetObjectUnderClick, which raycasts and routes the hit
 * to buttons and dialogs by tag or by object identity. Helper methods play sounds on three
 * sources, read audio prefs, build numeral quads and shake the camera.
 */
using System;
using UnityEngine;

[System.Serializable]
public class uimanager : MonoBehaviour
{
    /// <summary>
    /// Used in land scenes: Start gives each button the LANDMANAGER object and displays it, and
    /// taps are matched against each button's game object.
    /// </summary>
    public parentButtonType[] allParentButtons;
    /// <summary>
    /// In every tap branch, index 0 is the sound toggle (tag UI_AUDIO) and index 1 is the music
    /// toggle (tag UI_MUSIC). Both are created by Start outside the start screen.
    /// </summary>
    public audioButtonType[] allAudioButtons = new audioButtonType[2];
    public dialogBoxType theDialogBox;
    public dialogBoxYesNoType theDialogBoxYesNo;
    public menuButtonType[] allMenuButtons;
    public GameObject theLandManagerGameObject;
    public GameObject theLevelManagerGameObject;
    public GameObject theOverworldManagerGameObject;
    public GameObject theMainMenuManagerGameObject;
    public GameObject thePlayerStatsGameObject;
    public enum_typesOfUIBehaviors behaviorType;
    /// <summary>
    /// While true, a tap on the level background does not open the pause menu.
    /// </summary>
    public Boolean uiIsOpen;
    /// <summary>
    /// Yes/no boxes. In survival, Start displays one of them at random. In level and survival
    /// scenes, every tap is tested against each box's yes and no objects.
    /// </summary>
    public dialogBoxYesNoType[] demoMessage;
    public pauseMenu_dialogBoxType pauseMenu;
    public dialogBoxType calibrateScreen = new dialogBoxType();
    public dialogBoxYesNoType survivalGameOver;
    public dialogBoxType skullRestartLevel;
    public numberDisplayType theScoreDisplay;
    public numberDisplayType theTimeDisplay;
    public AudioSource theAudioSource;
    /// <summary>
    /// PlaySound reads indices 0, 1 and 2, so this array needs at least three sources before any
    /// sound is played.
    /// </summary>
    public AudioSource[] theSoundSource;
    /// <summary>
    /// Both flags are loaded from PlayerPrefs by GetAudioPrefs at Start. In this class only
    /// soundIsEnabled gates playback.
    /// </summary>
    public Boolean soundIsEnabled;
    public Boolean musicIsEnabled;
    /// <summary>
    /// Ten yes/no boxes for the land scene. Start and land taps walk all ten slots.
    /// </summary>
    public dialogBoxYesNoType[] bankerTextures = new dialogBoxYesNoType[10];
    public dialogBoxYesNoType bankerBox;
    public dialogBoxType infoBox;
    public GameObject prefab_playerStats;
    /// <summary>
    /// Tilt value stored by SetPhoneOrientation and passed along with every goal move.
    /// </summary>
    public float phoneOrientation;
    public Material allNumeralMaterial;
    /// <summary>
    /// CreateNumeralObject indexes this array by digit value, so it needs ten textures in order
    /// from 0 to 9.
    /// </summary>
    public Texture2D[] allNumeralTextures;
    public float movementMultiplier = 1f;

    //On start up, go through the array and instantiate all of our UI items
    public virtual System.Collections.IEnumerator Start()
    {
        // Reads prefs first so the sound and music flags are set before any button or dialog is
        // shown.
        GetAudioPrefs();
        int counter = 0;
        // Keeps the device screen from dimming or sleeping while this scene runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (behaviorType == enum_typesOfUIBehaviors.startScreen)
        {
            counter = 0;
            // Each menu button gets this object as its manager before its Display call.
            while (counter < allMenuButtons.Length)
            {
                allMenuButtons[counter].theUIManager = gameObject;
                allMenuButtons[counter].Display();
                counter++;
            }
        }
        else if (behaviorType == enum_typesOfUIBehaviors.survival)
        {
            survivalGameOver.theUIManager = gameObject;
            pauseMenu.theUIManager = gameObject;
            calibrateScreen.theUIManager = gameObject;
            // Integer Random.Range leaves out its upper bound, so the index runs from 0 to
            // Length-1. On an empty array it returns 0 and the indexing fails. The chosen box is
            // displayed before the loop below gives the boxes their manager.
            demoMessage[UnityEngine.Random.Range(0, demoMessage.Length)].Display();
            counter = 0;
            while (counter < demoMessage.Length)
            {
                demoMessage[counter].theUIManager = gameObject;
                counter++;
            }
        }
        else if (behaviorType == enum_typesOfUIBehaviors.level)
        {
            pauseMenu.theUIManager = gameObject;
            calibrateScreen.theUIManager = gameObject;
            skullRestartLevel.theUIManager = gameObject;
            counter = 0;
            while (counter < demoMessage.Length)
            {
                demoMessage[counter].theUIManager = gameObject;
                counter++;
            }
        }
        else if (behaviorType == enum_typesOfUIBehaviors.land)
        {
            counter = 0;
            while (counter < allParentButtons.Length)
            {
                // The tag lookup runs once per button, and every button receives the same
                // LANDMANAGER object, or null if no object carries that tag.
                allParentButtons[counter].landManagerGameObject = GameObject.FindGameObjectWithTag("LANDMANAGER");
                allParentButtons[counter].Display();
                counter++;
            }
            counter = 0;
            while (counter < bankerTextures.Length)
            {
                bankerTextures[counter].theUIManager = gameObject;
                counter++;
            }
        }
        // The start screen skips this, so its audio buttons are neither created nor linked here.
        if (behaviorType != enum_typesOfUIBehaviors.startScreen)
        {
            // Start is a coroutine, so the rest of the scene runs during this half-second wait
            // before the audio buttons are built.
            yield return new WaitForSeconds(0.5f);
            // Both audio buttons find their manager through the UIMANAGER tag instead of taking
            // this object directly.
            allAudioButtons[0].theUIManager = GameObject.FindGameObjectWithTag("UIMANAGER");
            allAudioButtons[1].theUIManager = GameObject.FindGameObjectWithTag("UIMANAGER");
            allAudioButtons[0].CreateButton();
            allAudioButtons[1].CreateButton();
        }
    }

    //Input manager
    public virtual void Update()
    {
        // Key 1 sets the level timer to 1, resets the world index to 0 and zeroes the score.
        // Objects tagged GAMEMANAGER and OBJ_PLAYERSTATS must exist, or the lookups fail.
        if (Input.GetKeyDown("1"))
        {
            GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent<LevelManager>().timeRemaining = 1;
            GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent<playerstats>().currentWorld = 0;
            GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent<LevelManager>().score = 0;
        }
        if (Input.GetKeyDown("2"))
        {
            StartCoroutine(ShakeScreen());
        }
        // Steering applies only in level and survival scenes. A nonzero horizontal axis takes
        // priority, and tilt y is used only when the axis reads 0. Both are scaled by
        // movementMultiplier: for example, an axis of 0.5 with a multiplier of 2 sends 1.0 to
        // MoveTheGoal.
        if (behaviorType == enum_typesOfUIBehaviors.level || behaviorType == enum_typesOfUIBehaviors.survival)
        {
            if (Input.GetAxis("Horizontal") != 0)
            {
                // The GOAL object is found again on every frame of input.
                GameObject.FindGameObjectWithTag("GOAL").GetComponent<goal_movement>().MoveTheGoal(Input.GetAxis("Horizontal") * movementMultiplier, phoneOrientation);
            }
            else
            {
                if (Input.acceleration.y != 0)
                {
                    GameObject.FindGameObjectWithTag("GOAL").GetComponent<goal_movement>().MoveTheGoal(Input.acceleration.y * movementMultiplier, phoneOrientation);
                }
            }
        }
        // By default Unity also reports the first touch as mouse button 0, so this branch handles
        // taps as well.
        if (Input.GetMouseButtonDown(0))
        {
            GetObjectUnderClick(Input.mousePosition);
        }

        // GetKeyDown fires only in the frame the key goes down, so a held key does not reach the
        // start menu's branch after the scene change.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The check is by scene name, so the start menu scene must be named exactly startMenu.
            String sceneName = Application.loadedLevelName;
            if (sceneName == "startMenu")
            {
                Application.Quit();
            }
            else
            {
                // Player stats are destroyed before returning to the start menu so the next run
                // begins with a fresh stats object.
                // Time resumes, as an open box leaves it at 0.001.
                Time.timeScale = 1;
                // A stats object tagged OBJ_PLAYERSTATS must exist here, since a null lookup would
                // fail on .gameObject.
                UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").gameObject, 0.01f);
                Application.LoadLevel("startMenu");
            }
        }
    }

    //What happened when we touch an object
    public virtual void GetObjectUnderClick(Vector3 clickLocation)
    {

        int counter = 0;
        int counter2 = 0;
        // Stays -1 unless FindObjectInChildButton reports a match; any other value is used as an
        // index into childButtons.
        int foundInChild = -1;

        // Camera.main is the camera tagged MainCamera, and the ray runs from it through the tapped
        // screen point.
        Ray theClickRay = Camera.main.ScreenPointToRay(clickLocation);
        RaycastHit theHit = default(RaycastHit);

        // On the start screen, every menu button is compared with the hit before the audio tags
        // are tested, so both checks run for the same tap.
        if (behaviorType == enum_typesOfUIBehaviors.startScreen)
        {
            if (Physics.Raycast(theClickRay, out theHit))
            {
                counter = 0;
                while (counter < allMenuButtons.Length)
                {
                    // Buttons are matched by object identity, so a button listed twice in the
                    // array toggles twice and returns to its first state.
                    if (allMenuButtons[counter].menuButtonGameObject == theHit.transform.gameObject)
                    {
                        allMenuButtons[counter].ToggleButton();
                    }
                    counter++;
                }
                if (theHit.transform.gameObject.tag == "UI_MUSIC")
                {
                    allAudioButtons[1].ToggleButton();
                }
                else if (theHit.transform.gameObject.tag == "UI_AUDIO")
                {
                    allAudioButtons[0].ToggleButton();
                }
            }
        }
        else if (behaviorType == enum_typesOfUIBehaviors.land)
        {
            // Land taps are sorted by tag: audio toggles first, then parent buttons, child buttons
            // and display boxes. Any other hit closes the menus.
            if (Physics.Raycast(theClickRay, out theHit))
            {
                //PARENT Clicks
                //If we click on a music toggle, do it!
                if (theHit.transform.gameObject.tag == "UI_MUSIC")
                {
                    allAudioButtons[1].ToggleButton();
                }
                else if (theHit.transform.gameObject.tag == "UI_AUDIO")
                {
                    allAudioButtons[0].ToggleButton();
                }
                else if (theHit.transform.gameObject.tag == "UI_PARENT")
                {
                    counter = 0;
                    while (counter < allParentButtons.Length)
                    {
                        if (theHit.transform.gameObject == allParentButtons[counter].parentButtonGameObject)
                        {
                            allParentButtons[counter].Toggle();
                        }
                        counter++;
                    }
                }
                else if (theHit.transform.gameObject.tag == "UI_CHILD")
                {
                    counter = 0;
                    while (counter < allParentButtons.Length)
                    {
                        // Child taps only reach parent buttons that are open.
                        if (allParentButtons[counter].isCurrentlyOpen)
                        {
                            // The child lookup is repeated for each open parent, so a child object
                            // shared by two open parents toggles in both.
                            foundInChild = allParentButtons[counter].FindObjectInChildButton(theHit.transform.gameObject);
                            if (foundInChild != -1)
                            {
                                allParentButtons[counter].childButtons[foundInChild].Toggle();
                            }
                        }
                        counter++;
                    }
                }
                else if (theHit.transform.gameObject.tag == "UI_DISPLAY")
                {
                    // In this branch a hit can match a banker box's yes or no object, and the info
                    // box is tested after the loop.
                    counter = 0;
                    while (counter < bankerTextures.Length)
                    {
                        if (theHit.transform.gameObject == bankerTextures[counter].yesGameObject)
                        {
                            bankerTextures[counter].Yes();
                        }
                        else if (theHit.transform.gameObject == bankerTextures[counter].noGameObject)
                        {
                            bankerTextures[counter].No();
                        }
                        counter++;
                    }
                    if (theHit.transform.gameObject == infoBox.dialogBoxGameObject)
                    {
                        infoBox.Clear();
                    }
                }
                else
                {
                    // Runs for a hit with none of the tags above. The inner loop repeats
                    // ClearChildren and indicateNotSelected once per child: a parent with three
                    // children is cleared three times, and a parent with no children is not
                    // cleared at all.
                    counter = 0;
                    while (counter < allParentButtons.Length)
                    {
                        counter2 = 0;
                        while (counter2 < allParentButtons[counter].childButtons.Length)
                        {
                            allParentButtons[counter].ClearChildren();
                            allParentButtons[counter].indicateNotSelected();
                            counter2++;
                        }
                        counter++;
                    }
                }
            }
        }
        else if (behaviorType == enum_typesOfUIBehaviors.level)
        {
            if (Physics.Raycast(theClickRay, out theHit))
            {
                // A tap on any object whose main texture is the level's background texture opens
                // the pause menu unless a UI is already open. The hit object must have a renderer,
                // or this test fails before any other branch is tried.
                if (theHit.transform.gameObject.renderer.material.mainTexture == GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent<LevelManager>().theBackgroundTexture && !uiIsOpen)
                {
                    pauseMenu.Display();
                }
                else
                {
                    // Checked first so a tap on the skull box or one of its parts dismisses it
                    // before any tag test.
                    if (skullRestartLevel.dialogBoxGameObject != null && (theHit.transform.gameObject == skullRestartLevel.dialogBoxGameObject || theHit.transform.parent == skullRestartLevel.dialogBoxGameObject.transform))
                    {
                        skullRestartLevel.Clear();
                    }
                    else if (theHit.transform.gameObject.tag == "UI_PAUSE_RESUME")
                    {
                        pauseMenu.Clear();
                    }
                    else if (theHit.transform.gameObject.tag == "UI_PAUSE_CALIBRATE")
                    {
                        pauseMenu.Clear();
                        // The pause menu closes before the calibration box opens.
                        calibrateScreen.Display();
                    }
                    else if (theHit.transform.gameObject.tag == "UI_CALIBRATE")
                    {
                        // The current tilt is stored before the calibration box closes, so the
                        // value read is the one at the moment of the tap.
                        SetPhoneOrientation();
                        calibrateScreen.Clear();
                    }
                    else if (theHit.transform.gameObject.tag == "UI_MUSIC")
                    {
                        allAudioButtons[1].ToggleButton();
                    }
                    else if (theHit.transform.gameObject.tag == "UI_AUDIO")
                    {
                        allAudioButtons[0].ToggleButton();
                    }
                    else if (theHit.transform.gameObject.tag == "UI_PAUSE_QUIT")
                    {
                        // Time scale is reset here as in the Escape path, then the stats object is
                        // destroyed and startMenu loads.
                        Time.timeScale = 1;
                        UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").gameObject, 0.01f);
                        Application.LoadLevel("startMenu");
                    }
                    else if (theHit.transform.gameObject == infoBox.dialogBoxGameObject)
                    {
                        infoBox.Clear();
                    }
                }
                // Runs after the branch above on every hit, so a demo box's yes or no is still
                // handled when an earlier branch also acted on the same tap.
                counter = 0;
                while (counter < demoMessage.Length)
                {
                    if (theHit.transform.gameObject == demoMessage[counter].yesGameObject)
                    {
                        demoMessage[counter].Yes();
                    }
                    else if (theHit.transform.gameObject == demoMessage[counter].noGameObject)
                    {
                        demoMessage[counter].No();
                    }
                    counter++;
                }
            }
        }
        else if (behaviorType == enum_typesOfUIBehaviors.survival)
        {
            if (Physics.Raycast(theClickRay, out theHit))
            {
                // In survival, the audio tags are tested before the game-over box. The rest
                // follows the level branch without the skull box.
                if (theHit.transform.gameObject.renderer.material.mainTexture == GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent<LevelManager>().theBackgroundTexture && !uiIsOpen)
                {
                    pauseMenu.Display();
                }
                else if (theHit.transform.gameObject.tag == "UI_MUSIC")
                {
                    allAudioButtons[1].ToggleButton();
                }
                else if (theHit.transform.gameObject.tag == "UI_AUDIO")
                {
                    allAudioButtons[0].ToggleButton();
                }
                else
                {
                    // A destroyed game-over box tests false, so it is skipped.
                    if (survivalGameOver.dialogBoxGameObject && (theHit.transform.gameObject == survivalGameOver.dialogBoxGameObject || theHit.transform.parent == survivalGameOver.dialogBoxGameObject.transform || theHit.transform.gameObject == survivalGameOver.yesGameObject || theHit.transform.gameObject == survivalGameOver.noGameObject))
                    {
                        // A tap on the box body does nothing, yet it still stops the tag tests
                        // below. A tap on any other child of the box besides yes or no also ends
                        // here with no action.
                        if (theHit.transform.gameObject == survivalGameOver.dialogBoxGameObject)
                        {
                        }
                        else if (theHit.transform.gameObject == survivalGameOver.noGameObject)
                        {
                            // No clears the box, destroys the stats object after 0.01 s and loads
                            // startMenu.
                            survivalGameOver.Clear();
                            UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").gameObject, 0.01f);
                            Application.LoadLevel("startMenu");
                        }
                        else if (theHit.transform.gameObject == survivalGameOver.yesGameObject)
                        {
                            survivalGameOver.Clear();
                            // Yes reloads Level_Survival without destroying the stats object.
                            Application.LoadLevel("Level_Survival");
                        }
                    }
                    else if (theHit.transform.gameObject.tag == "UI_PAUSE_RESUME")
                    {
                        pauseMenu.Clear();
                    }
                    else if (theHit.transform.gameObject.tag == "UI_PAUSE_CALIBRATE")
                    {
                        pauseMenu.Clear();
                        calibrateScreen.Display();
                    }
                    else if (theHit.transform.gameObject.tag == "UI_CALIBRATE")
                    {
                        SetPhoneOrientation();
                        calibrateScreen.Clear();
                    }
                    else if (theHit.transform.gameObject.tag == "UI_PAUSE_QUIT")
                    {
                        Time.timeScale = 1;
                        UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").gameObject, 0.01f);
                        Application.LoadLevel("startMenu");
                    }
                    else if (theHit.transform.gameObject == infoBox.dialogBoxGameObject)
                    {
                        infoBox.Clear();
                    }
                }
                counter = 0;
                while (counter < demoMessage.Length)
                {
                    if (theHit.transform.gameObject == demoMessage[counter].yesGameObject)
                    {
                        demoMessage[counter].Yes();
                    }
                    else if (theHit.transform.gameObject == demoMessage[counter].noGameObject)
                    {
                        demoMessage[counter].No();
                    }
                    counter++;
                }
            }
        }
        else if (behaviorType == enum_typesOfUIBehaviors.overland)
        {
            // Overland scenes handle only the two audio toggles.
            if (Physics.Raycast(theClickRay, out theHit))
            {
                if (theHit.transform.gameObject.tag == "UI_MUSIC")
                {
                    allAudioButtons[1].ToggleButton();
                }
                else if (theHit.transform.gameObject.tag == "UI_AUDIO")
                {
                    allAudioButtons[0].ToggleButton();
                }
            }
        }
    }

    public virtual void SetPhoneOrientation()
    {
        // Input.acceleration is in units of g, so a device at rest gives roughly -1 to 1 on y.
        phoneOrientation = Input.acceleration.y;
    }

    //Play a sound from our array of sounds
    public virtual System.Collections.IEnumerator PlaySound(AudioClip collectedSound)
    {
        // When sound is off, the coroutine ends without playing anything.
        if (soundIsEnabled)
        {
            // Uses source 0 if it is idle, otherwise source 1. If both are busy, source 2 is used
            // when it is idle or when its current clip is no longer than the new one; otherwise
            // the sound is dropped. && binds tighter than ||, so the test reads (playing and new
            // clip at least as long) or idle. Example: with 1 s clips on sources 0 and 1 and 0.5 s
            // on source 2, a new 0.8 s sound takes source 2, while a 0.3 s sound is dropped.
            if (!theSoundSource[0].isPlaying)
            {
                theSoundSource[0].clip = collectedSound;
                theSoundSource[0].Play();
                // Waits the clip length plus 0.01 s, then stops the source and clears its clip so
                // it reads idle again. This is an iterator, so it only runs when started with
                // StartCoroutine.
                yield return new WaitForSeconds(collectedSound.length + 0.01f);
                theSoundSource[0].Stop();
                theSoundSource[0].clip = null;
            }
            else
            {
                if (!theSoundSource[1].isPlaying)
                {
                    theSoundSource[1].clip = collectedSound;
                    theSoundSource[1].Play();
                    yield return new WaitForSeconds(collectedSound.length + 0.01f);
                    theSoundSource[1].Stop();
                    theSoundSource[1].clip = null;
                }
                else
                {
                    if (theSoundSource[2].isPlaying && collectedSound.length >= theSoundSource[2].clip.length || !theSoundSource[2].isPlaying)
                    {
                        theSoundSource[2].clip = collectedSound;
                        theSoundSource[2].Play();
                        yield return new WaitForSeconds(collectedSound.length + 0.01f);
                        theSoundSource[2].Stop();
                        theSoundSource[2].clip = null;
                    }
                }
            }
        }
    }

    public virtual void GetAudioPrefs()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so sound and music both start off until
        // a 1 is saved.
        if (PlayerPrefs.GetInt("soundEnabled") == 1) soundIsEnabled = true;
        else soundIsEnabled = false;
        if (PlayerPrefs.GetInt("musicEnabled") == 1) musicIsEnabled = true;
        else musicIsEnabled = false;
    }

    /// <summary>
    /// Returns half of the visible width in world units, since orthographicSize is half the view
    /// height. For example, size 5 at aspect 1.6 gives 8. With no main camera it returns 20.
    /// </summary>
    public virtual float GetScreenWidthAsVector()
    {
        float result;
        if (Camera.mainCamera)
        {
            float theAspectRatio = Camera.mainCamera.aspect;
            float theScreenHeight = Camera.mainCamera.orthographicSize;
            float theScreenWidth = theScreenHeight * theAspectRatio;
            result = theScreenWidth;
        }
        else
        {
            result = 20;
        }
        return result;
    }

    //Build a number out of numeral quads, one per digit, left to right
    public virtual GameObject CreateNumeralObject(int theNumber, Vector3 theLocation, String theTag)
    {
        // The empty container sits at theLocation and carries theTag, and each digit quad becomes
        // its child. theTag must be defined in the project's tags, or setting it fails.
        GameObject theNumeralObject = new GameObject();
        theNumeralObject.transform.name = "numeral_container";
        theNumeralObject.transform.position = theLocation;
        theNumeralObject.tag = theTag;
        // Each character's index sets its x offset: for 307 the digits sit at 0, 1.2 and 2.4. For
        // -42 the minus keeps offset 0, so 4 sits at 1.2 and 2 at 2.4.
        String theDigits = theNumber.ToString();
        int counter = 0;
        while (counter < theDigits.Length)
        {
            // A minus sign has no numeral texture: it gets no quad but keeps its place.
            if (Char.IsDigit(theDigits[counter]))
            {
                GameObject theDigitObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
                theDigitObject.transform.position = theLocation + new Vector3(counter * 1.2f, 0f, 0f);
                theDigitObject.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                theDigitObject.transform.localScale = new Vector3(1.2f, 1.2f, 0.2f);
                // Reading renderer.material after assigning it gives this quad its own material
                // instance, so setting the texture does not change allNumeralMaterial.
                theDigitObject.renderer.material = allNumeralMaterial;
                // Subtracting '0' turns the digit character into its value; for example, '7' - '0'
                // is 7, which picks the eighth texture.
                theDigitObject.renderer.material.SetTexture("_MainTex", allNumeralTextures[theDigits[counter] - '0']);
                theDigitObject.layer = 8;
                theDigitObject.tag = theTag;
                // Parenting makes the digits move and get destroyed together with the container.
                theDigitObject.transform.parent = theNumeralObject.transform;
            }
            counter++;
        }
        return theNumeralObject;
    }

    /// <summary>
    /// Moves the camera through five fixed waypoints twice, then puts it back at the position it
    /// had when the shake began.
    /// </summary>
    public virtual System.Collections.IEnumerator ShakeScreen()
    {
        Vector3 position_orig = default(Vector3);
        position_orig = GameObject.FindGameObjectWithTag("MainCamera").transform.position;
        Vector3[] position_waypoints = new Vector3[5];
        // Every waypoint has z of -10, so the camera's z is held there during the shake and
        // restored only at the end.
        position_waypoints[0] = new Vector3(-0.7f, 0.7f, -10);
        position_waypoints[1] = new Vector3(0.7f, -0.7f, -10);
        position_waypoints[2] = new Vector3(0.3f, -0.3f, -10);
        position_waypoints[3] = new Vector3(-0.7f, 0.7f, -10);
        position_waypoints[4] = new Vector3(0.1f, 0.4f, -10);
        float proportionOfJourney = 0;
        GameObject theCameraObject = GameObject.FindGameObjectWithTag("MainCamera");
        int counter = 0;
        int counter2 = 0;
        int counter3 = 0;
        counter3 = 0;
        // Two passes over five waypoints with ten steps each make 100 steps. Each step waits about
        // 0.003 s, though a wait lasts at least one frame.
        while (counter3 < 2)
        {
            counter = 0;
            while (counter < position_waypoints.Length)
            {
                counter2 = 0;
                while (counter2 < 10)
                {
                    // Each step lerps from the camera's current position, not the start, using a
                    // fraction of 0, 0.15, 0.30 and so on up to 1.35. Lerp clamps values above 1,
                    // so at the eighth step (1.05) the camera reaches the waypoint and stays there
                    // for the remaining steps.
                    theCameraObject.transform.position = Vector3.Lerp(theCameraObject.transform.position, position_waypoints[counter], proportionOfJourney);
                    proportionOfJourney += 0.15f;
                    yield return new WaitForSeconds(0.003f);
                    counter2++;
                }
                proportionOfJourney = 0;
                counter++;
            }
            counter3++;
        }
        theCameraObject.transform.position = position_orig;
    }
}

//Global variables of Enumerations


[System.Serializable]
public enum TypesOfEffects
{
    none,
    speedUpAll,
    slowDownAll,
    moreDirt,
    lessDirt,
    magnetic,
    repulsive,
    explosive,
    addTime,
    collectible,
    skull,
    poison,
    moonstone,
    explosive_med,
    explosive_lrg,
    coal,
    lead,
    reverse,
}

/// <summary>
/// Unity saves enum fields by their integer value, so inserting or reordering members in these
/// enums changes what already saved scenes and prefabs hold. This enum has ten merchant values, 0
/// to 9, and buyfull at 10.
/// </summary>
[System.Serializable]
public enum enum_DialogYesNoEffects
{
    merchant0,
    merchant1,
    merchant2,
    merchant3,
    merchant4,
    merchant5,
    merchant6,
    merchant7,
    merchant8,
    merchant9,
    buyfull,
}

[System.Serializable]
public enum enum_TypesOfSounds
{
    gem,
    metal,
    skull,
    fish,
    bomb,
    speedup,
    speeddown,
    magnet,
    repulsor,
    crystalBig,
    crystalSmall,
    boot,
}

[System.Serializable]
public enum enum_UIType
{
    title,
    level,
    land,
    overworld,
    survival,
}

[System.Serializable]
public enum enum_audioButtonTypes
{
    sound,
    music,
}

[System.Serializable]
public enum enum_dialogBoxEffects
{
    none,
    restartLevel,
    resumeGame,
    calibrate,
    mainMenu,
}

[System.Serializable]
public enum enum_typesOfMenuButtons
{
    start,
    resume,
    quit,
    survival,
    facebook,
}

[System.Serializable]
public enum enum_typesOfParentButtons
{
    houses,
    pets,
    mining,
    trade,
    fire,
    water,
    misc,
    nextLevel,
}

[System.Serializable]
public enum enum_typesOfUIBehaviors
{
    /// <summary>
    /// uimanager's Start and GetObjectUnderClick branch on these values. Overland has no branch in
    /// Start beyond creating the audio buttons, and its taps reach only the audio toggles.
    /// </summary>
    startScreen,
    survival,
    level,
    land,
    overland,
}

[System.Serializable]
public enum gameModes
{
    normal,
    survival,
}

[System.Serializable]
public enum typesOfItems
{
    house,
    water,
    pet,
    fire,
    decorations,
    /// <summary>
    /// trade and mining take the explicit values 6 and 7, following decorations at 4, so no member
    /// has the value 5.
    /// </summary>
    trade = 6,
    mining = 7,
}
