/*
 * Runs the world map. After a short delay, Start reads the current world and its completed levels
 * from the player stats object, spawns a camera and a light, places the world's background graphic
 * and builds one clickable quad per level. resizeMultiplier ties the last two steps together:
 * CreateBackgroundImage lowers it when the screen is too narrow for the background, and
 * CreateLevelIcons scales icon positions and sizes by the same factor, so that call order matters.
 * Update raycasts each left click and, when a level icon is hit, records the level index and loads
 * the scene named after that level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class overworld : MonoBehaviour
{
    /// <summary>
    /// Indexed by theCurrentWorld, so the world number stored in player stats must be below this
    /// array's length.
    /// </summary>
    public levelMap[] worldMap = new levelMap[10];

    public int theCurrentWorld;

    public GameObject theCameraObject;

    public GameObject theLightObject;

    public Texture2D[] overworldIcon_Done;

    public Texture2D overworldIcon_NotDone;

    public Material overworldIcon_Material;

    /// <summary>
    /// A value of 1 means no scaling; only CreateBackgroundImage changes it, and it must run before
    /// CreateLevelIcons reads it.
    /// </summary>
    public float resizeMultiplier = 1f;

    public AudioClip musicFile;

    /// <summary>
    /// Entry i belongs to level i of the current world; GetObjectUnderClick relies on this pairing
    /// to turn a hit object back into a level index.
    /// </summary>
    public levelIcons[] allCreatedIcons = new levelIcons[10];

    public virtual IEnumerator Start()
    {
        // The rest of setup runs 0.1 seconds after the scene starts rather than in the first
        // frame.
        yield return new WaitForSeconds(.1f);
        // Runs first because every later step reads theCurrentWorld.
        LoadPlayerStats();
        SpawnCamera();
        SpawnLight();
        CreateBackgroundImage();
        CreateLevelIcons();
    }
    
    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0)) GetObjectUnderClick(Input.mousePosition);
    }
    
    public virtual void SpawnCamera()
    {
        UnityEngine.Object.Instantiate(theCameraObject, new Vector3(0, 0, -10), Quaternion.Euler(0, 0, 0));
    }
    
    public virtual void SpawnLight()
    {
        UnityEngine.Object.Instantiate(theLightObject, new Vector3(0, 0, -50), Quaternion.Euler(0, 0, 0));
    }
    
    public virtual void LoadPlayerStats()
    {
        var thePlayerStats = GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS");

        theCurrentWorld = ((playerstats) thePlayerStats.GetComponent(typeof(playerstats))).currentWorld;

        // Only true flags are copied, so a level already marked complete stays complete. The
        // stats' completed-level array for this world must be at least as long as this world's
        // level array.
        for (int x = 0; x < worldMap[theCurrentWorld].theLevelArray.Length; x++)
            if (((playerstats) thePlayerStats.GetComponent(typeof(playerstats))).completedLevels.worlds[theCurrentWorld].completedLevels[x])
                worldMap[theCurrentWorld].theLevelArray[x].levelComplete = true;
    }
    
    public virtual void CreateBackgroundImage() 
    {
        GameObject theLevelGraphic = worldMap[theCurrentWorld].theLevelGraphic;
        var tempObject = (GameObject) UnityEngine.Object.Instantiate(theLevelGraphic, Vector3.zero, Quaternion.Euler(0, 0, 0));
        tempObject.transform.localScale = new Vector3(45, 45, 0.20f);
        
        var tempWidth = ((uimanager) GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent(typeof(uimanager))).GetScreenWidthAsVector();
        
        // The background is 45 wide, so the test is against 22.5. A width value of 15 gives a
        // multiplier of 15 / 22.5 ≈ 0.667 and a 30 by 30 background, while any value of 22.5 or
        // more leaves it at 45 and the multiplier at 1.
        if (!(tempWidth >= tempObject.transform.localScale.x/2)) 
        {
            resizeMultiplier = (tempWidth/(tempObject.transform.localScale.x/2));
            Vector3 tempScale = tempObject.transform.localScale;
            tempScale.x = tempScale.x * resizeMultiplier;
            tempScale.y = tempScale.y * resizeMultiplier;
            tempObject.transform.localScale = tempScale;
        }
    }
    
    public virtual void CreateLevelIcons() 
    {
        var tempCounter1 = 0;

        for (tempCounter1 = 0; tempCounter1 < worldMap[theCurrentWorld].theLevelArray.Length; tempCounter1++)
        {
            allCreatedIcons[tempCounter1].icon_theObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
            allCreatedIcons[tempCounter1].icon_theObject.transform.position = worldMap[theCurrentWorld].theLevelArray[tempCounter1].iconLocation;
            Vector3 tempPosition = allCreatedIcons[tempCounter1].icon_theObject.transform.position;
            // The icon location's z becomes screen y, x and y are scaled by 4.5, and z is fixed at
            // -2. For example, (2, 0, -3) becomes (9, -13.5, -2), and with a multiplier of 0.667
            // it later becomes (6, -9, -2) at size 3.
            tempPosition.x = tempPosition.x*4.5f;
            tempPosition.y = tempPosition.z;
            tempPosition.z = -2;
            tempPosition.y = tempPosition.y*4.5f;
            allCreatedIcons[tempCounter1].icon_theObject.transform.position = tempPosition;
            allCreatedIcons[tempCounter1].icon_theObject.transform.rotation = Quaternion.Euler(0, 0, 180);
            allCreatedIcons[tempCounter1].icon_theObject.transform.localScale = new Vector3(4.5f, 4.5f, 0.1f);
            allCreatedIcons[tempCounter1].icon_theObject.renderer.material = overworldIcon_Material;
        
            if (worldMap[theCurrentWorld].theLevelArray[tempCounter1].levelComplete) allCreatedIcons[tempCounter1].icon_theObject.renderer.material.SetTexture("_MainTex", overworldIcon_Done[worldMap[theCurrentWorld].theLevelArray[tempCounter1].iconNumber]);
            else allCreatedIcons[tempCounter1].icon_theObject.renderer.material.SetTexture("_MainTex", overworldIcon_NotDone);
            
            // This name is later passed to Application.LoadLevel, so it must match a scene
            // included in the build.
            allCreatedIcons[tempCounter1].icon_levelName = worldMap[theCurrentWorld].theLevelArray[tempCounter1].level2_levelName;
            allCreatedIcons[tempCounter1].icon_theObject.name = worldMap[theCurrentWorld].theLevelArray[tempCounter1].level2_levelName;
            
            if (resizeMultiplier != 1f) 
            {
                tempPosition = allCreatedIcons[tempCounter1].icon_theObject.transform.position;
                tempPosition.x = tempPosition.x*resizeMultiplier;
                tempPosition.y = tempPosition.y*resizeMultiplier;
                allCreatedIcons[tempCounter1].icon_theObject.transform.position = tempPosition;
                Vector3 tempScale = allCreatedIcons[tempCounter1].icon_theObject.transform.localScale;
                tempScale.x = tempScale.x*resizeMultiplier;
                tempScale.y = tempScale.y*resizeMultiplier;
                allCreatedIcons[tempCounter1].icon_theObject.transform.localScale = tempScale;
            }
        }
    }
    
    public virtual void GetObjectUnderClick(Vector3 clickLocation) 
    {
        var ray = Camera.main.ScreenPointToRay(clickLocation);
        var hit = default(RaycastHit);

        // Physics.Raycast reports the nearest collider. Icons at z -2 lie closer to the camera
        // spawned at z -10 than the background placed at z 0, so a click over an icon hits the
        // icon.
        if (Physics.Raycast(ray, out hit)) {
            // currentLevel is set before the scene change so the player stats hold which level was
            // chosen.
            for (var i = 0; i < worldMap[theCurrentWorld].theLevelArray.Length; i++)
                if (hit.transform.gameObject == allCreatedIcons[i].icon_theObject) {
                    ((playerstats) GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS").GetComponent(typeof(playerstats))).currentLevel = i;

                    
                    Application.LoadLevel(allCreatedIcons[i].icon_levelName);
                }
        }
    }
}
