/*
 * Builds a play level when the scene starts and then runs its round. Start places spawners, trash
 * bins, backdrop, goal, camera, lights, obstacles and the player stats object, then lowers
 * gravity. In normal mode it also starts a countdown that ticks once a second and may show a hint.
 * When timeRemaining reaches zero, LevelComplete adds the round score to the player stats, records
 * the level as done in the stats and in PlayerPrefs, and loads the "land" scene. The Effect_
 * methods change shared state for a while (speed and wash multipliers, the UI movement multiplier,
 * time, inventory) or spawn short-lived objects.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Each non-null entry is instantiated in a row along x; see CreateSpawnerObjects for the
    /// spacing.
    /// </summary>
    public GameObject[] allSpawners = new GameObject[5];
    /// <summary>
    /// Entry k is placed at slot k of a four-slot position table, so no more than four entries can
    /// be placed.
    /// </summary>
    public GameObject[] allTrash = new GameObject[3];
    public GameObject theLight;
    public GameObject theNightLight;
    public GameObject theCamera;
    public Texture2D theBackgroundTexture;
    public GameObject theGoal;
    public GameObject thePlayerStatsObject;
    /// <summary>
    /// Effect_SpeedUp and Effect_SpeedDown change both multipliers for 15 seconds and then undo the
    /// change.
    /// </summary>
    public float washRateMultiplier = 1f;
    public float pieceSpeedMultiplier = 1f;
    public bool isNightLevel;
    public GameObject theUILight;
    public obstacleObject[] obstacles;
    /// <summary>
    /// Points_Add keeps this at zero or above; LevelComplete adds it to the stored player score.
    /// </summary>
    public int score;
    /// <summary>
    /// Length of a round in seconds; timer_countdown lowers timeRemaining by one per tick.
    /// </summary>
    public int roundTime = 120;
    public int timeRemaining;
    /// <summary>
    /// While true, countdown ticks are skipped, but the repeating invoke keeps firing.
    /// </summary>
    public bool isGamePaused;
    public Material poisonMaterial;

    //Sounds
    public AudioClip musicFile;
    public AudioClip[] allGemSounds;
    public AudioClip[] allMetalSounds;
    public AudioClip skullSound;
    public AudioClip fishSound;
    public AudioClip[] allBombSounds;
    public AudioClip speedupSound;
    public AudioClip speeddownSound;
    public AudioClip magnetSound;
    public AudioClip repulsorSound;
    public AudioClip crystalBigSound;
    public AudioClip crystalSmallSound;
    public AudioClip bootSound;

    //Messages
    public Texture2D[] hintTextures;
    public Texture2D dialogBoxScrollTexture;
    public Material dialogBoxMaterial;

    /// <summary>
    /// Uses the field default of 120; Start copies roundTime again because a value set on the
    /// component is only in place by then.
    /// </summary>
    public LevelManager()
    {
        timeRemaining = roundTime;
    }

    void Start()
    {
        CreateSpawnerObjects();
        CreateTrashObjects();
        CreateBackgroundPlane();
        CreateGoal();
        CreateCamera();
        CreateLight();
        CreateObstacles();
        CreatePlayerStatsObject();
        // Only y is changed, to -0.02, and x and z are kept; Physics.gravity is global, so the
        // value stays after this scene unloads.
        Vector3 gravity = Physics.gravity;
        gravity.y = -0.02f;
        Physics.gravity = gravity;

        timeRemaining = roundTime;

        // The stats object must already exist here, which is why CreatePlayerStatsObject runs
        // first; only normal mode gets the countdown and the random hint.
        if (((playerstats)thePlayerStatsObject.GetComponent(typeof(playerstats))).gameMode == gameModes.normal)
        {
            SetupTime();
            CheckForMessages();
        }
    }

    void Update()
    {
    }

    public virtual void CreateObstacles()
    {
        for (int i = 0; i < obstacles.Length; i++)
        {
            // Null slots are skipped; each obstacle is turned 180 degrees about z.
            if (obstacles[i] != null)
                Instantiate(obstacles[i].obstacle_gameObject, obstacles[i].obstacle_location, Quaternion.Euler(0, 0, 180));
        }
    }

    public virtual void CreateSpawnerObjects()
    {
        Vector3 spawnerPosition = new Vector3(0, 22, 0);

        for (int j = 0; j < allSpawners.Length; j++)
        {
            // x is 2 - 3j at y 22: j=0 gives x=2, j=1 gives -1, and j=4 gives -10.
            if (allSpawners[j] != null)
                Instantiate(allSpawners[j], spawnerPosition - new Vector3(j, 0, 0) * 3 + new Vector3(2, 0, 0), transform.rotation);
        }
    }

    public virtual void CreateTrashObjects()
    {
        // Slots 0 to 3 are right, left, bottom and top of the playfield.
        Vector3[] trashPositions = new Vector3[4];
        Quaternion[] trashQuats = new Quaternion[4];
        trashPositions[0] = new Vector3(26, -5, 0);
        trashPositions[1] = new Vector3(-26, -5, 0);
        trashPositions[2] = new Vector3(0, -26, 0);
        trashPositions[3] = new Vector3(0,  26, 0);
        
        // The two side bins are turned 90 degrees each way about z; the bottom and top bins are
        // not rotated.
        trashQuats[0] = Quaternion.Euler(0, 0, 90);
        trashQuats[1] = Quaternion.Euler(0, 0, -90);
        trashQuats[2] = Quaternion.Euler(0, 0, 0);
        trashQuats[3] = Quaternion.Euler(0, 0, 0);

        for (int k = 0; k < allTrash.Length; k++)
        {
            if (allTrash[k] != null)
                Instantiate(allTrash[k], trashPositions[k], trashQuats[k]);
        }
    }

    public virtual void CreateBackgroundPlane()
    {
        // The plane sits at z 1.5, behind the play area at z 0 and opposite the camera at z -10.
        // The -90 degree x rotation stands it upright facing the camera.
        GameObject plane = GameObject.CreatePrimitive(PrimitiveType.Plane);
        plane.transform.position = new Vector3(0, 0, 1.5f);
        plane.transform.rotation = Quaternion.Euler(-90, 0, 180);
        plane.transform.localScale = new Vector3(50, .5f, 50);
        plane.transform.renderer.material.SetTexture("_MainTex", theBackgroundTexture);
    }

    public virtual void CreateCamera()
    {
        // An existing main camera is moved rather than replaced, so a camera from an earlier scene
        // is reused, in front of the backdrop as a new one is.
        if (Camera.mainCamera != null)
            Camera.mainCamera.transform.position = new Vector3(0, 1, -10);
        else
            Instantiate(theCamera, new Vector3(0, 0, -10), Quaternion.Euler(0, 0, 0));
    }

    public virtual void CreateLight()
    {
        // Lights are made only when nothing tagged LIGHT exists. Either branch also adds the UI
        // light one unit to the left.
        if (!GameObject.FindGameObjectWithTag("LIGHT"))
        {
            if (!isNightLevel)
            {
                Instantiate(theLight, new Vector3(-10, 10, 20), Quaternion.Euler(0, 0, 0));
                Instantiate(theUILight, new Vector3(-11, 10, 20), Quaternion.Euler(0, 0, 0));

            } else {
                Instantiate(theNightLight, new Vector3(-10, 10, 20), Quaternion.Euler(0, 0, 0));
                Instantiate(theUILight, new Vector3(-11, 10, 20), Quaternion.Euler(0, 0, 0));
            }
        }
    }

    public virtual void CreatePlayerStatsObject()
    {
        // Keeps a surviving stats object when one exists; otherwise the prefab is instantiated and
        // the field points at the new instance.
        if (GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS"))
            thePlayerStatsObject = GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS");
        else
            thePlayerStatsObject = (GameObject)Instantiate(thePlayerStatsObject, new Vector3(20, 20, 20), Quaternion.Euler(0, 0, 0));
    }

    public virtual void CreateGoal()
    {
        // The goal is made only when no object tagged GOAL exists.
        if (!GameObject.FindGameObjectWithTag("GOAL"))
            Instantiate(theGoal, new Vector3(0, -2.5f, 0) , Quaternion.Euler(0, 0, 0));
    }

    public virtual void SetupTime()
    {              
        // With housing owned, the first tick comes after 4 seconds instead of 1, and then once a
        // second. InvokeRepeating runs on scaled time, so a time scale of 1 makes each tick one
        // second.
        int timeOffset = 0;

        if (CheckForHousing())
            timeOffset = 3;

        Time.timeScale = 1;
        // The method is invoked by its name string, so renaming timer_countdown stops the
        // countdown.
        InvokeRepeating("timer_countdown", 1 + timeOffset, 1);
        //Time display set
        ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).theTimeDisplay.Display();
    }

    /// <summary>
    /// Returns true when any inventory slot from 0 to 10 inclusive, or slot 24, is owned. The stats
    /// object is found by tag, not through the field.
    /// </summary>
    public virtual bool CheckForHousing()
    {
        GameObject playerStats = GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS");
        bool hasHousing = false;

        //Check to see if housing is equipped
        for (int hi = 0; hi <= 10; hi++)
        {
            if (((playerstats)playerStats.GetComponent(typeof(playerstats))).playerInventory[hi].owned)
                hasHousing = true;
        }

        if (((playerstats)playerStats.GetComponent(typeof(playerstats))).playerInventory[24].owned)
            hasHousing = true;

        return hasHousing;
    }

    public virtual void timer_countdown()
    {
        if (!isGamePaused)
        {
            // The display is refreshed on every unpaused tick.
            timeRemaining--;

            //Time display updated
            ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).theTimeDisplay.Display();

            // Reaching zero or below starts the level-complete routine.
            if (timeRemaining <= 0)
                StartCoroutine_Auto(LevelComplete());
        }
    }

    public virtual IEnumerator LevelComplete()
    {
        // WaitForSeconds uses scaled time, so at 0.001 scale a wait of 0.002 game seconds lasts
        // about two real seconds while the game is nearly frozen.
        Time.timeScale = 0.001f;
        yield return new WaitForSeconds(0.002f);

        // The scale goes back to 1 before the scene load so the next scene runs at normal speed.
        Time.timeScale = 1;
        ((playerstats)thePlayerStatsObject.GetComponent(typeof(playerstats))).playerScore = ((playerstats)thePlayerStatsObject.GetComponent(typeof(playerstats))).playerScore  + score;

        //Get Current Level
        int theCurrentLevel = ((playerstats)thePlayerStatsObject.GetComponent(typeof(playerstats))).currentLevel;
        // The key is built from both numbers, so world 1, level 3 writes "world1_level3" = 1.
        int theCurrentWorld = ((playerstats)thePlayerStatsObject.GetComponent(typeof(playerstats))).currentWorld;

        ((playerstats)thePlayerStatsObject.GetComponent(typeof(playerstats))).completedLevels.worlds[theCurrentWorld].completedLevels[theCurrentLevel] = true;
        //Save to player prefs
        PlayerPrefs.SetInt("world" + theCurrentWorld + "_" + "level" + theCurrentLevel, 1);

        Application.LoadLevel("land");
    }

    /// <summary>
    /// Shows the survival game-over box; it saves no score or progress.
    /// </summary>
    public virtual void Survival_LevelCompete()
    {
        ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).survivalGameOver.Display();
    }

    public virtual void CheckForMessages()
    {
        // Integer Random.Range excludes the upper bound, so the result is 0 or 1. That gives a
        // hint texture or a demo message, and neither is shown while a UI is open.
        int hasMessages = Random.Range(0, 2);

        if (hasMessages == 0 && !((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).uiIsOpen)
        {
            // Upper bound is exclusive, so any hint texture can be chosen.
            int whatMessage = Random.Range(0, hintTextures.Length);
            // A null slot in hintTextures shows nothing.
            if (hintTextures[whatMessage])
            {
                ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).infoBox.dialogBoxTexture = hintTextures[whatMessage];
                ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).infoBox.dialogBoxScrollTexture = dialogBoxScrollTexture;
                ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).infoBox.buttonMaterial = dialogBoxMaterial;
                ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).infoBox.UITag = "UI_DISPLAY";
                ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).infoBox.theUIManager = GameObject.FindGameObjectWithTag("UIMANAGER");
                ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).infoBox.Display();
            }
        }
        else if (hasMessages == 1 && !((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).uiIsOpen)
        {
            // Any demo message can be chosen; an empty array makes the index out of range.
            int whatMessage = Random.Range(0, ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).demoMessage.Length);
            ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).demoMessage[whatMessage].Display();
        }
    }

    /// <summary>
    /// Single-clip types return their field; a type with no case returns null.
    /// </summary>
    public virtual AudioClip ReturnSoundToPlay(enum_TypesOfSounds soundType)
    {
        AudioClip theClip = null;

        switch (soundType)
        {
            case enum_TypesOfSounds.gem:
                // Any clip in each sound array can be picked; an empty array makes the index out
                // of range.
                theClip = allGemSounds[Random.Range(0, allGemSounds.Length)];
                break;
            case enum_TypesOfSounds.metal:
                theClip = allMetalSounds[Random.Range(0, allMetalSounds.Length)];
                break;
            case enum_TypesOfSounds.skull:
                theClip = skullSound;
                break;
            case enum_TypesOfSounds.fish:
                theClip = fishSound;
                break;
            case enum_TypesOfSounds.bomb:
                theClip = allBombSounds[Random.Range(0, allBombSounds.Length)];
                break;
            case enum_TypesOfSounds.speedup:
                theClip = speedupSound;
                break;
            case enum_TypesOfSounds.speeddown:
                theClip = speeddownSound;
                break;
            case enum_TypesOfSounds.magnet:
                theClip = magnetSound;
                break;
            case enum_TypesOfSounds.repulsor:
                theClip = repulsorSound;
                break;
            case enum_TypesOfSounds.crystalBig:
                theClip = crystalBigSound;
                break;
            case enum_TypesOfSounds.crystalSmall:
                theClip = crystalSmallSound;
                break;
            case enum_TypesOfSounds.boot:
                theClip = bootSound;
                break;
            default:
                break;
        }
        return theClip;
    }

    public virtual void Points_Add(int piece_points, int piece_mass)
    {
        // Negative points can lower the score but never below zero: 5 plus -8 gives 0.
        score = score + piece_points;
        if (score < 0) { score = 0; }
        ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).theScoreDisplay.Display();
    }

    public virtual IEnumerator Effect_SpeedUp()
    {
        // Survival adds 2 and 3, then removes 2 and 2. The wash rate goes from 1 to 4 to 2, so
        // each use leaves it one higher.
        if (((playerstats)thePlayerStatsObject.GetComponent(typeof(playerstats))).gameMode == gameModes.survival)
        {
            pieceSpeedMultiplier = pieceSpeedMultiplier + 2;
            washRateMultiplier = washRateMultiplier + 3;

            yield return new WaitForSeconds(15);
            pieceSpeedMultiplier = pieceSpeedMultiplier - 2;
            washRateMultiplier = washRateMultiplier - 2;
        }
        else
        {
            // Other modes double and then halve. Effects that overlap still cancel out: 1 to 2 to
            // 4 to 2 to 1.
            pieceSpeedMultiplier = pieceSpeedMultiplier * 2;
            washRateMultiplier = washRateMultiplier * 2;

            yield return new WaitForSeconds(15);
            pieceSpeedMultiplier = pieceSpeedMultiplier * .5f;
            washRateMultiplier = washRateMultiplier * .5f;
        }
    }

    public virtual IEnumerator Effect_SpeedDown()
    {
        // Survival removes 2 and 3, then adds 2 and 2, so each use leaves the wash rate one lower:
        // 1 to -2 to 0.
        if (((playerstats)thePlayerStatsObject.GetComponent(typeof(playerstats))).gameMode == gameModes.survival)
        {
            pieceSpeedMultiplier = pieceSpeedMultiplier - 2;
            washRateMultiplier = washRateMultiplier - 3;

            yield return new WaitForSeconds(15);
            pieceSpeedMultiplier = pieceSpeedMultiplier + 2;
            washRateMultiplier = washRateMultiplier + 2;
        }
        else
        {
            // Halve and then double, the reverse of the speed-up path, so overlapping uses still
            // cancel out.
            pieceSpeedMultiplier = pieceSpeedMultiplier * .5f;
            washRateMultiplier = washRateMultiplier * .5f;

            yield return new WaitForSeconds(15);
            pieceSpeedMultiplier = pieceSpeedMultiplier * 2;
            washRateMultiplier = washRateMultiplier * 2;
        }
    }

    public virtual void Effect_Magnet()
    {
        GameObject[] gamepieces = GameObject.FindGameObjectsWithTag("GAMEPIECE");

        // A negative explosion force pulls every piece within radius 50 toward the goal. Each
        // piece needs a rigidbody, and the goal is looked up again for each piece.
        for (int i = 0; i < gamepieces.Length; i++)
            gamepieces[i].rigidbody.AddExplosionForce(-200, GameObject.FindGameObjectWithTag("GOAL").transform.position, 50);
    }

    public virtual void Effect_Repulse()
    {
        GameObject[] gamepieces = GameObject.FindGameObjectsWithTag("GAMEPIECE");

        // Pieces whose own effect is repulsive are left alone; the rest are pushed away from the
        // goal.
        for (int i = 0; i < gamepieces.Length; i++)
            if(((gamepiece_movement)gamepieces[i].GetComponent(typeof(gamepiece_movement))).pieceEffects != TypesOfEffects.repulsive)
                gamepieces[i].rigidbody.AddExplosionForce(350, GameObject.FindGameObjectWithTag("GOAL").transform.position, 50);
        
    }

    /// <summary>
    /// The piece is removed at once and the effect is spawned at its x and y. The four explosive
    /// routines differ only in their wait, so the effect lasts about 1.1 s here, 1.3 s for medium,
    /// 1.5 s for large and 1 s for mini.
    /// </summary>
    public virtual IEnumerator Effect_Explosive(GameObject explodingPiece, Vector3 gamepiecePosition, GameObject explosion)
    {
        Destroy(explodingPiece, 0);

        //Explosion Effect
        Vector3 Effect_Location;
        Effect_Location = new Vector3();
        Effect_Location.x = gamepiecePosition.x;
        Effect_Location.y = gamepiecePosition.y;
        // z -7 puts the effect between the camera at -10 and the play area at 0.
        Effect_Location.z = -7;

        GameObject create_explosionEffect = Instantiate(explosion, Effect_Location, Quaternion.Euler(-90, 0, 0)) as GameObject;
        yield return new WaitForSeconds(.1f);
        Destroy(create_explosionEffect, 1);
    }

    public virtual IEnumerator Effect_Explosive_Med(GameObject explodingPiece, Vector3 gamepiecePosition, GameObject explosion)
    {
        Destroy(explodingPiece, 0);

        //Explosion Effect
        Vector3 Effect_Location;
        Effect_Location = new Vector3();
        Effect_Location.x = gamepiecePosition.x;
        Effect_Location.y = gamepiecePosition.y;
        Effect_Location.z = -7;

        GameObject create_explosionEffect = Instantiate(explosion, Effect_Location, Quaternion.Euler(-90, 0, 0)) as GameObject;
        yield return new WaitForSeconds(.3f);
        Destroy(create_explosionEffect, 1);
    }

    public virtual IEnumerator Effect_Explosive_Large(GameObject explodingPiece, Vector3 gamepiecePosition, GameObject explosion)
    {
        Destroy(explodingPiece, 0);

        //Explosion Effect
        Vector3 Effect_Location;
        Effect_Location = new Vector3();
        Effect_Location.x = gamepiecePosition.x;
        Effect_Location.y = gamepiecePosition.y;
        Effect_Location.z = -7;

        GameObject create_explosionEffect = Instantiate(explosion, Effect_Location, Quaternion.Euler(-90, 0, 0)) as GameObject;
        yield return new WaitForSeconds(.5f);
        Destroy(create_explosionEffect, 1);
    }

    public virtual IEnumerator Effect_MiniExplosive(GameObject explodingPiece, Vector3 gamepiecePosition, GameObject explosion)
    {
        Destroy(explodingPiece, 0);

        //Explosion Effect
        Vector3 Effect_Location;
        Effect_Location = new Vector3();
        Effect_Location.x = gamepiecePosition.x;
        Effect_Location.y = gamepiecePosition.y;
        Effect_Location.z = -7;

        GameObject create_explosionEffect = Instantiate(explosion, Effect_Location, Quaternion.Euler(-90, 0, 0)) as GameObject;
        yield return new WaitForSeconds(1);
        Destroy(create_explosionEffect, 0);
    }

    /// <summary>
    /// Time can rise above roundTime; the display shows the new value on the next tick.
    /// </summary>
    public virtual void Effect_AddTime()
    {
        //10 second increase
        timeRemaining += 10;
    }

    /// <summary>
    /// itemID indexes the inventory directly, so an ID outside it is out of range.
    /// </summary>
    public virtual void Effect_AddToInventory(int itemID)
    {
        ((playerstats)GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).playerInventory[itemID].owned = true;
    }

    public virtual void Effect_Poison()
    {
        GameObject newPlane = GameObject.CreatePrimitive(PrimitiveType.Plane);
        // Subtracting (0,0,-2) adds 2 to z, so with the camera at z -10 the plane sits at -8. The
        // plane is removed after 10 seconds.
        newPlane.transform.position = (Camera.mainCamera.transform.position - new Vector3(0, 0, -2));
        newPlane.transform.renderer.material = poisonMaterial;
        newPlane.transform.localScale = new Vector3(50, 50, .1f);

        Destroy(newPlane, 10);
    }

    public virtual void Effect_Skull()
    {
        // Survival ends the run; other modes offer a level restart.
        if (((playerstats)thePlayerStatsObject.GetComponent(typeof(playerstats))).gameMode == gameModes.survival)
        {
            ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).survivalGameOver.Display();
        }
        else
            ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).skullRestartLevel.Display();
    }

    public virtual void Effect_Moonstone()
    {
        // Only on night levels: a day light appears at the origin for 10 seconds.
        if (isNightLevel)
        {
            GameObject lightGO = Instantiate(theLight, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
            Destroy(lightGO, 10);
        }
    }
    
    /// <summary>
    /// Float Random.Range lowers the multiplier by 0.1 to 0.5, for example 1 to 0.7. After 10
    /// seconds it is set to 1, not restored, which also ends any overlapping Reverse.
    /// </summary>
    public virtual IEnumerator Effect_Lead()
    {
        ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).movementMultiplier = ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).movementMultiplier - Random.Range(.1f, .5f);
        yield return new WaitForSeconds(10);
        ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).movementMultiplier = 1;
    }

    /// <summary>
    /// After 10 seconds the multiplier is set to 1, which also ends any overlapping Lead.
    /// </summary>
    public virtual IEnumerator Effect_Reverse()
    {
        ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).movementMultiplier = -1;
        yield return new WaitForSeconds(10);
        ((uimanager)GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).movementMultiplier = 1;
    }
}
