/*
 * Tests for survival mode. Each test enters survival through Survival(), which taps the start
 * menu's Survival button and dismisses the demo message. The tests then read or force values on
 * the GAMEMANAGER's LevelManager and the spawned spawner clone: spawn rate, piece speed, spawn
 * likelihoods and score. They check how these change over time, where they stop, and how score
 * feeds the game-over box and the saved survival high score.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    // Survival, started from the start menu's Survival button.
    public class SurvivalTests : Harness
    {
        /// <summary>
        /// Both properties call their lookup again on each access, so they follow a reloaded scene.
        /// </summary>
        static LevelManager TheLevelManager => Manager<LevelManager>("GAMEMANAGER");
        static script_survivalSpawner Spawner => Named("SurvivalSpawner(Clone)").GetComponent<script_survivalSpawner>();

        // The survival run, its opening demo message closed with a tap on no.
        void Survival()
        {
            Load("startMenu");
            game.Tap(13, 4);
            game.Wait(0.06f);
            // 0.06 seconds after the tap, exactly one demo message box must be open.
            Assert.True(UI.uiIsOpen && UI.demoMessage.Count(d => d.dialogBoxGameObject != null) == 1);
            game.Tap(-11.5f, -5);
            game.Wait(0.02f);
            Assert.False(UI.uiIsOpen);
        }

        [Fact]
        public void SurvivalRunsWithoutATimerAndSpeedsUpEveryTenSeconds()
        {
            Survival();
            // The first item's starting likelihood is kept to show it grows. At 9 seconds the rate
            // is still 2; by 13 seconds, past the ten-second step, it is 1.9 and piece speed is
            // 1.1.
            float gem = Spawner.allSpawnItems[0].likelihood;
            game.Wait(9);
            Assert.Empty(Tagged("UI_TIME"));
            Assert.Equal(120, TheLevelManager.timeRemaining);
            Assert.Equal(2f, Spawner.spawnRate);
            Assert.True(Spawner.allSpawnItems[0].likelihood > gem);
            Assert.Equal(1, Spawner.allSpawnItems[12].likelihood);
            game.Wait(4);
            Assert.Equal(1.9f, Spawner.spawnRate, 4);
            Assert.Equal(1.1f, TheLevelManager.pieceSpeedMultiplier, 4);
            // After one step the skull's likelihood is 3.
            Assert.Equal(3, Spawner.allSpawnItems[Spawner.indexNumberOfSkull].likelihood);
            Assert.Equal("piece_skull", Spawner.allSpawnItems[Spawner.indexNumberOfSkull].gamePiece.name);

            // With every likelihood zeroed except items 1 and 3 at 1 each, picks are only those
            // two and about even. Item 1 must come up 160 to 240 times in 400, which is 200 plus
            // or minus 40.
            foreach (spawnItem item in Spawner.allSpawnItems) item.likelihood = 0;
            Spawner.allSpawnItems[1].likelihood = Spawner.allSpawnItems[3].likelihood = 1;
            var picks = Enumerable.Range(0, 400).Select(_ => Spawner.ChooseGamepieceToSpawn()).ToList();
            Assert.All(picks, p => Assert.Contains(p, new[] { 1, 3 }));
            Assert.InRange(picks.Count(p => p == 1), 160, 240);
        }

        [Theory]
        [InlineData(0.4f, 9f, 0.4f, 9f)]
        [InlineData(0.45f, 8.95f, 0.35f, 9.05f)]
        public void SpawnRateAndPieceSpeedStopAtTheirLimits(float rate, float speed, float rateAfter, float speedAfter)
        {
            Survival();
            Spawner.spawnRate = rate;
            TheLevelManager.pieceSpeedMultiplier = speed;
            // Backdating startTime by ten seconds makes this Spawn call take a speed-up step.
            Spawner.startTime = Time.time - 10;
            Spawner.Spawn();
            Assert.Equal((rateAfter, speedAfter), (Spawner.spawnRate, TheLevelManager.pieceSpeedMultiplier));
        }

        [Fact]
        public void SpeedEffectsAddAndTakeAwayInSurvival()
        {
            Survival();
            TheLevelManager.StartCoroutine(TheLevelManager.Effect_SpeedUp());
            Assert.Equal((3f, 4f), (TheLevelManager.pieceSpeedMultiplier, TheLevelManager.washRateMultiplier));
            // After 15.1 seconds the speed-up has worn off: wash rate is back to 2.
            game.Wait(15.1f);
            Assert.Equal(1.1f, TheLevelManager.pieceSpeedMultiplier, 4); // with the spawner's step at ten seconds
            Assert.Equal(2f, TheLevelManager.washRateMultiplier);
            TheLevelManager.StartCoroutine(TheLevelManager.Effect_SpeedDown());
            // The speed-down takes 2 off piece speed (1.1 to -0.9) and 3 off wash rate (2 to -1),
            // and both may go below zero.
            Assert.Equal(-0.9f, TheLevelManager.pieceSpeedMultiplier, 4);
            Assert.Equal(-1f, TheLevelManager.washRateMultiplier);
        }

        [Fact]
        public void ACaughtSkullOpensTheGameOverBoxWithBothScoresAndYesRestarts()
        {
            PlayerPrefs.SetInt("player_survivalHigh", 50);
            Survival();
            TheLevelManager.score = 30;
            GameObject goal = Tagged("GOAL")[0];
            // Places a skull just above and in front of the goal so it is caught within 0.04
            // seconds, ending the run.
            Object.Instantiate(Spawner.allSpawnItems[Spawner.indexNumberOfSkull].gamePiece, goal.transform.position + new Vector3(0, 1, -0.1f), Quaternion.identity);
            game.Wait(0.04f);
            Assert.NotNull(UI.survivalGameOver.dialogBoxGameObject);
            Assert.Equal("50", Numerals(UI.survivalGameOver.highScoreGameObject));
            Assert.Equal("30", Numerals(UI.survivalGameOver.currentScoreGameObject));
            // A score of 30 under the best of 50 leaves the saved high score unchanged.
            Assert.Equal(50, PlayerPrefs.GetInt("player_survivalHigh"));

            game.Tap(11.5f, -5);
            // Yes reloads survival, the second such load in the log, and sets time scale back to
            // 1.
            Assert.Equal(2, Lines.Count(l => l == "load scene Level_Survival"));
            Assert.Equal(1, Time.timeScale);
        }

        [Fact]
        public void ABeatenBestIsSavedAndNoReturnsToTheStartMenu()
        {
            PlayerPrefs.SetInt("player_survivalHigh", 50);
            Survival();
            TheLevelManager.score = 80;
            TheLevelManager.Survival_LevelCompete();
            // With 80 over a best of 50, the box still shows the old best while prefs and stats
            // already hold 80.
            Assert.Equal("50", Numerals(UI.survivalGameOver.highScoreGameObject));
            Assert.Equal((80, 80), (PlayerPrefs.GetInt("player_survivalHigh"), Stats.survival_highScore));

            game.Tap(-11.5f, -5);
            Assert.Equal("startMenu", Application.loadedLevelName);
            // A new game after it is a normal one.
            game.Wait(0.1f);
            // Start after leaving survival must give normal mode, so survival does not carry over.
            game.Tap(-13, 4);
            game.Wait(0.06f);
            Assert.Equal(gameModes.normal, TheLevelManager.thePlayerStatsObject.GetComponent<playerstats>().gameMode);
        }
    }
}
