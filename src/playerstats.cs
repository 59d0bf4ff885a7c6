/*
 * Component that holds one run's player data: score, level and world indices, a completion table,
 * a 75-slot inventory whose slots start null, the game mode, the survival high score and audio
 * flags. Its Start and Update do nothing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class playerstats : MonoBehaviour
{
    public int playerScore;
    public int currentLevel;
    public int currentWorld;
    public worldCompletion completedLevels;
    public inventoryItems[] playerInventory = new inventoryItems[75];
    public gameModes gameMode;
    public int survival_highScore;
    public Boolean isMusicEnabled;
    public Boolean isAudioEnabled;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
