/*
 * Plays levels from a new game and drives them through the test host's taps, keys, tilt and waits,
 * checking how the scene, stats and prefs come out. Level opens a level with chosen items owned
 * and clears its opening messages. Piece makes a spawnable piece by name at a chosen spot, and
 * Catch drops one just above the goal so it is caught in the next frame. The tests cover spawning,
 * washing, steering, catch effects, obstacles, the end of a round, the pause menu, sounds, keys
 * and pan swaps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    // A level, started from the start menu's Start button.
    public class LevelTests : Harness
    {
        static LevelManager TheLevelManager => Manager<LevelManager>("GAMEMANAGER");
        static GameObject Goal => Tagged("GOAL")[0];
        /// <summary>
        /// The spawner is found by its instance name rather than by a tag.
        /// </summary>
        static spawner Spawner => Named("Spawner(Clone)").GetComponent<spawner>();

        // A new game, the buildings owned, then the level; the opening message is closed unless kept.
        void Level(string name = "Level_001", bool keepMessage = false, params int[] owned)
        {
            Load("startMenu");
            // The Start tap loads Level_001 itself, so only other levels are loaded again. Items
            // are set after the tap so the new game's stats hold them.
            game.Tap(-13, 4);
            foreach (int i in owned) Stats.playerInventory[i].owned = true;
            if (name != "Level_001") Host.LoadFirstScene(name);
            game.Wait(0.06f);
            if (!keepMessage) CloseMessages();
        }

        // A piece of the spawn list, made where the spawner would make it, after its first frame.
        GameObject Piece(string name, Vector3 at)
        {
            // Pieces are looked up by their position in Scenes.Pieces, so that list and the
            // spawner's allSpawnItems must be in the same order.
            GameObject prefab = Spawner.allSpawnItems[Array.FindIndex(Scenes.Pieces, p => p.name == name)].gamePiece;
            // The piece is turned 180 degrees about z.
            var piece = (GameObject)Object.Instantiate(prefab, at, Quaternion.Euler(0, 0, 180));
            game.Wait(0.02f);
            return piece;
        }

        /// <summary>
        /// One unit above the goal at z -0.1, so the piece reaches the goal during the wait in
        /// Piece.
        /// </summary>
        GameObject Catch(string name) => Piece(name, Goal.transform.position + new Vector3(0, 1, -0.1f));

        [Fact]
        public void LevelSetUpBuildsTheSceneAndStartsTheCountdown()
        {
            Level(keepMessage: true);
            Assert.Single(Tagged("GOAL"));
            Assert.Equal(3, Tagged("TRASH").Length);
            Assert.Equal(4, Host.SceneRoots().Count(o => o.tag.StartsWith("OBSTACLE_")));
            Assert.Single(WithTexture("background_day"));
            Assert.Equal(4, Goal.transform.childCount);
            Assert.NotNull(Camera.main);
            Assert.Single(Tagged("LIGHT"));
            // The level sets gravity to a y of -0.02.
            Assert.Equal(-0.02f, Physics.gravity.y);
            Assert.Equal("120", Numerals("UI_TIME"));
            // While a level's opening hint or demo message is up, the UI counts as open.
            Assert.True(UI.uiIsOpen && (UI.infoBox.dialogBoxGameObject != null || UI.demoMessage.Any(d => d.dialogBoxGameObject != null)));
        }

        [Theory]
        [InlineData(new int[0], 119)]
        [InlineData(new[] { 3 }, 120)]
        [InlineData(new[] { 24 }, 120)]
        public void HousingDelaysTheFirstTickByThreeSeconds(int[] owned, int afterOneAndAHalfSeconds)
        {
            // With no items the timer shows 119 after 1.5 seconds. Owning item 3 or item 24 holds
            // it at 120 until later, and it has ticked by 4.5 seconds.
            Level(owned: owned);
            game.Wait(1.5f);
            Assert.Equal(afterOneAndAHalfSeconds, TheLevelManager.timeRemaining);
            game.Wait(3);
            Assert.True(TheLevelManager.timeRemaining < 120);
        }

        [Fact]
        public void PiecesDropEverySpawnRateSeconds()
        {
            Level();
            var firstSeenAt = new Dictionary<GameObject, Vector3>();
            // 230 frames of 0.02 seconds is 4.6 seconds. Every piece is recorded at the first spot
            // it was seen, so drop heights are checked before pieces fall.
            for (int frame = 0; frame < 230; frame++)
            {
                game.Wait(0.02f);
                foreach (GameObject piece in Tagged("GAMEPIECE")) firstSeenAt.TryAdd(piece, piece.transform.position);
            }
            Assert.Equal(3, firstSeenAt.Count);
            Assert.All(firstSeenAt.Values, at => Assert.True(at.y > 13));
        }

        [Fact]
        public void SpawnChoiceSkipsLockedPiecesUntilMiningUnlocksThem()
        {
            int gold = Array.FindIndex(Scenes.Pieces, p => p.name == "gold");
            Level();
            // Only gold has any likelihood, and gold is locked, so the choice falls back to index
            // 0.
            foreach (SpawnItems item in Spawner.allSpawnItems) item.likelihood = 0;
            Spawner.allSpawnItems[gold].likelihood = 1;
            Assert.Equal(0, Spawner.ChooseGamepieceToSpawn());
            Spawner.allSpawnItems[3].likelihood = 1;
            Assert.Equal(3, Spawner.ChooseGamepieceToSpawn());
            Spawner.allSpawnItems[1].likelihood = 1;
            // With pieces 1 and 3 equally likely, 400 picks must only ever be those two and split
            // roughly evenly, 160 to 240 of them piece 1.
            var picks = Enumerable.Range(0, 400).Select(_ => Spawner.ChooseGamepieceToSpawn()).ToList();
            Assert.All(picks, p => Assert.Contains(p, new[] { 1, 3 }));
            Assert.InRange(picks.Count(p => p == 1), 160, 240);

            // Owning item 40 unlocks gold, so the same gold-only setup now picks it.
            Level(owned: 40);
            foreach (SpawnItems item in Spawner.allSpawnItems) item.likelihood = 0;
            Spawner.allSpawnItems[gold].likelihood = 1;
            Assert.Equal(gold, Spawner.ChooseGamepieceToSpawn());
        }

        [Fact]
        public void WaterAndFireBuildingsScaleTheLikelihoods()
        {
            Level(owned: new[] { 32, 33, 45 });
            float Likelihood(string name) => Spawner.allSpawnItems[Array.FindIndex(Scenes.Pieces, p => p.name == name)].likelihood;
            // Each expected value is a base likelihood times the factors applied by items 32, 33
            // and 45. Bomb is 2 * 0.5 * 0.5 = 0.5, coal 2 * 1.5 * 0.5 * 0.5 = 0.75, metal 8 * 1.5
            // = 12, fish 5 * 0.5 = 2.5, and gem is left at 10.
            Assert.Equal(2 * .5f * .5f, Likelihood("bomb"));
            Assert.Equal(2 * 1.5f * .5f * .5f, Likelihood("coal"));
            Assert.Equal(8 * 1.5f, Likelihood("metal"));
            Assert.Equal(5 * .5f, Likelihood("fish"));
            Assert.Equal(10, Likelihood("gem"));
        }

        [Fact]
        public void WashingFadesTheDirtAStepAtATimeThenRemovesIt()
        {
            Level();
            gamepiece_movement piece = Piece("gem", new Vector3(0, 5, -0.1f)).GetComponent<gamepiece_movement>();
            GameObject dirt = piece.dirtLayer;
            Assert.Equal(piece.transform, dirt.transform.parent);
            // The dirt starts at alpha 0.8 and loses 0.2 per wash step: 0.6 after 0.72 seconds,
            // then it is destroyed and the mass is 0.
            Assert.Equal(0.8f, dirt.renderer.sharedMaterial.color.a, 3);
            game.Wait(0.72f);
            Assert.Equal(0.6f, dirt.renderer.sharedMaterial.color.a, 3);
            game.Wait(2.2f);
            Assert.True(dirt == null);
            Assert.Equal(0, piece.currentMass);
        }

        [Fact]
        public void AFasterWashRateIsHeldToHalfASecond()
        {
            Level();
            TheLevelManager.washRateMultiplier = 4;
            gamepiece_movement piece = Piece("gem", new Vector3(0, 5, -0.1f)).GetComponent<gamepiece_movement>();
            // A multiplier of 4 would make the step shorter than 0.5 seconds, so the wash rate is
            // held at 0.5. One step has happened by 0.52 seconds.
            Assert.Equal(0.5f, piece.washRate);
            game.Wait(0.52f);
            Assert.Equal(3, piece.currentMass);
        }

        [Fact]
        public void SteeringMovesTheGoalWithinTwentyOfTheMiddle()
        {
            Level();
            // A positive steer moves the goal left at 35 units a second: 0.5 seconds gives -17.5.
            // The next 0.5 seconds would reach -35, but x is held at -20.
            game.Steer(1, 0.5f);
            Assert.Equal(-17.5f, Goal.transform.position.x, 2);
            game.Steer(1, 0.5f);
            Assert.Equal(-20f, Goal.transform.position.x);
            // Two seconds the other way would carry it 70 units from -20, so it stops at 20.
            game.Steer(-1, 2);
            Assert.Equal(20f, Goal.transform.position.x);
        }

        [Fact]
        public void TiltMovesTheGoalRelativeToTheCalibratedTilt()
        {
            Level();
            Host.SetTilt(0.5f);
            game.Wait(0.2f);
            // A tilt of 0.5 puts the goal at -3.5. Calling the calibration here leaves it there,
            // and a movementMultiplier of -1 mirrors it to 3.5.
            Assert.Equal(-3.5f, Goal.transform.position.x, 2);
            UI.SetPhoneOrientation();
            game.Wait(0.2f);
            Assert.Equal(-3.5f, Goal.transform.position.x, 2);
            UI.movementMultiplier = -1;
            game.Wait(0.2f);
            Assert.Equal(3.5f, Goal.transform.position.x, 2);
        }

        [Fact]
        public void ACaughtPieceScoresPlaysItsSoundAndGoes()
        {
            Level();
            UI.soundIsEnabled = true;
            GameObject gem = Catch("gem");
            Assert.Equal(5, TheLevelManager.score);
            Assert.Equal("5", Numerals("UI_SCORE"));
            // With sound on, the caught gem's clip is printed by the host as "play gem1".
            Assert.Contains("play gem1", Lines);
            game.Wait(0.55f);
            Assert.True(gem == null);

            // A piece made at y -26 is destroyed at once and scores nothing.
            GameObject lost = Piece("gem", new Vector3(0, -26, -0.1f));
            Assert.True(lost == null);
            Assert.Equal(5, TheLevelManager.score);
        }

        [Fact]
        public void CatchEffectsHaveTheirOutcomes()
        {
            Level();
            Catch("boot");
            Assert.Equal(0, TheLevelManager.score);
            Catch("clock");
            // The clock adds 10 seconds to the 120 still left.
            Assert.Equal(130, TheLevelManager.timeRemaining);
            Catch("speedup");
            Assert.Equal((2f, 2f), (TheLevelManager.pieceSpeedMultiplier, TheLevelManager.washRateMultiplier));
            Catch("slowdown");
            // Slowdown cancels speedup, bringing both multipliers back to 1, and they stay there
            // after 15 seconds.
            Assert.Equal((1f, 1f), (TheLevelManager.pieceSpeedMultiplier, TheLevelManager.washRateMultiplier));
            game.Wait(15);
            Assert.Equal((1f, 1f), (TheLevelManager.pieceSpeedMultiplier, TheLevelManager.washRateMultiplier));
            Catch("reverse");
            Assert.Equal(-1, UI.movementMultiplier);
            game.Wait(10);
            // Reverse flips steering to -1, and after 10 seconds it is back to 1.
            Assert.Equal(1, UI.movementMultiplier);
            Catch("lead");
            Assert.InRange(UI.movementMultiplier, .5f, .9f);
            Catch("poison");
            Assert.Single(Host.SceneRoots(), o => o.renderer != null && o.renderer.sharedMaterial?.name == "poison");
            Catch("moonstone");
            // On a day level the moonstone adds no second light.
            Assert.Single(Tagged("LIGHT"));
            Catch("skull");
            Assert.NotNull(UI.skullRestartLevel.dialogBoxGameObject);
        }

        [Fact]
        public void MoonstoneLightsUpOnlyANightLevel()
        {
            Level("Level_002");
            Assert.Equal("background_night", Texture(WithTexture("background_night").Single()));
            Catch("moonstone");
            // On the night level the moonstone adds a second light, and it has gone again 10
            // seconds later.
            Assert.Equal(2, Tagged("LIGHT").Length);
            game.Wait(10);
            Assert.Single(Tagged("LIGHT"));
        }

        [Fact]
        public void MagnetPullsAndRepulsorPushesThePieces()
        {
            Level();
            // The gem sits 10 to the right. Magnet must lower its x velocity by more than 0.5, and
            // repulsor must raise it by more than 0.5.
            Rigidbody far = Piece("gem", new Vector3(10, 5, -0.1f)).rigidbody;
            Vector3 before = far.velocity;
            Catch("magnet");
            Assert.True(far.velocity.x < before.x - 0.5f);
            before = far.velocity;
            Catch("repulsor");
            Assert.True(far.velocity.x > before.x + 0.5f);
        }

        [Fact]
        public void BombsExplodeAndSetOffThePiecesTheyTouch()
        {
            Level();
            // The gem is placed 2.5 right of and 3 above the goal, so the large bomb's explosion
            // reaches it.
            GameObject near = Piece("gem", Goal.transform.position + new Vector3(2.5f, 3, -0.1f));
            Catch("bomb_large");
            Assert.Single(Tagged("EFFECT_EXPLOSION"));
            game.Wait(0.1f);
            Assert.True(near == null);
            // A piece set off by the blast leaves a MiniExplosion behind, and the main explosion
            // has gone after 2 seconds.
            Assert.Contains(Host.SceneRoots(), o => o.name == "MiniExplosion(Clone)");
            game.Wait(2);
            Assert.Empty(Tagged("EFFECT_EXPLOSION"));
        }

        // Each obstacle tag's branch, for a piece that enters it.
        [Theory]
        [InlineData("OBSTACLE_SLOW")]
        [InlineData("OBSTACLE_SLIDE")]
        [InlineData("OBSTACLE_PUSHRIGHT")]
        [InlineData("OBSTACLE_PUSHLEFT")]
        [InlineData("OBSTACLE_PUSHRANDOM")]
        [InlineData("OBSTACLE_INVIS")]
        [InlineData("OBSTACLE_HIDE")]
        [InlineData("OBSTACLE_CRYSTAL")]
        public void ObstaclesChangeThePiecesThatEnterThem(string tag)
        {
            Level();
            GameObject piece = Piece("bomb", new Vector3(0, 5, -0.1f));
            gamepiece_movement moves = piece.GetComponent<gamepiece_movement>();
            // The velocity the piece would have after one 0.02 second frame of gravity alone,
            // which each branch compares against.
            Vector3 before = piece.rigidbody.velocity + Physics.gravity * 0.02f;
            GameObject obstacle = GameObject.CreatePrimitive(PrimitiveType.Cube);
            obstacle.tag = tag;
            obstacle.transform.position = piece.transform.position;
            // Giving the cube a texture named crystal lets the crystal branch be checked by the
            // piece taking that texture.
            obstacle.renderer.material.mainTexture = new Texture2D { name = "crystal" };
            game.Wait(0.02f);
            Vector3 after = piece.rigidbody.velocity;
            switch (tag)
            {
                case "OBSTACLE_SLOW": Assert.InRange(after.y / before.y, .4f, .9f); break;
                case "OBSTACLE_SLIDE": Assert.InRange(after.y / before.y, 1.2f, 1.6f); break;
                case "OBSTACLE_PUSHRIGHT": Assert.Equal(before.x + 3, after.x, 3); break;
                case "OBSTACLE_PUSHLEFT": Assert.Equal(before.x - 3, after.x, 3); break;
                case "OBSTACLE_PUSHRANDOM": Assert.Equal(3, Math.Abs(after.x - before.x), 3); break;
                case "OBSTACLE_INVIS": Assert.InRange(piece.renderer.sharedMaterial.color.a, .2f, .8f); break;
                // Hide sets the piece's mass value to 10 and makes its dirt fully opaque.
                case "OBSTACLE_HIDE": Assert.Equal((10, 1f), (moves.massValue, moves.dirtLayer.renderer.sharedMaterial.color.a)); break;
                case "OBSTACLE_CRYSTAL":
                    Assert.Equal("crystal", Texture(piece));
                    Assert.Equal((TypesOfEffects.none, enum_TypesOfSounds.crystalSmall), (moves.pieceEffects, moves.collectedSoundType));
                    // A crystal piece is worth 10 or 100, either gained or lost.
                    Assert.Contains(moves.pieceValue, new[] { 10, 100, -10, -100 });
                    break;
            }
            // Moving the obstacle 30 up takes the piece out of it. Leaving a slow obstacle speeds
            // the piece back up by 1.2 to 1.5 times, and leaving a slide obstacle slows it by 1.2
            // to 1.6 times.
            obstacle.transform.position = new Vector3(0, 30, 0);
            game.Wait(0.02f);
            if (tag == "OBSTACLE_SLOW") Assert.InRange(piece.rigidbody.velocity.y / after.y, 1.2f, 1.5f);
            if (tag == "OBSTACLE_SLIDE") Assert.InRange(after.y / piece.rigidbody.velocity.y, 1.2f, 1.6f);
        }

        [Fact]
        public void WarpMovesAPieceHalfTheTimeAndKeepsItOnTheField()
        {
            Level();
            int moved = 0;
            for (int i = 0; i < 20; i++)
            {
                GameObject piece = Piece("gem", new Vector3(0, 5, -0.1f));
                GameObject warp = GameObject.CreatePrimitive(PrimitiveType.Cube);
                warp.tag = "OBSTACLE_WARP";
                warp.transform.position = piece.transform.position;
                game.Wait(0.02f);
                Vector3 at = piece.transform.position;
                // A piece more than 0.5 from its starting y was warped. Warped pieces must land
                // within x -15 to 15 and y -2.5 to 12.
                if (Math.Abs(at.y - 5) > 0.5f)
                {
                    moved++;
                    Assert.InRange(at.x, -15, 15);
                    Assert.InRange(at.y, -2.5f, 12);
                }
                // Both objects are destroyed each trial so the next warp meets only its own piece.
                Object.Destroy(piece);
                Object.Destroy(warp);
            }
            // About half of 20 trials, 4 to 16, must warp.
            Assert.InRange(moved, 4, 16);
        }

        [Fact]
        public void WhenTimeRunsOutTheScoreIsBankedTheLevelSavedAndTheLandLoads()
        {
            Level();
            Stats.playerScore = 7;
            TheLevelManager.score = 30;
            TheLevelManager.timeRemaining = 1;
            game.Wait(1.1f);
            // When the countdown ends, play slows to a thousandth of its speed. The land loads
            // within the next 2.5 seconds with 7 + 30 = 37 banked.
            Assert.Equal(0.001f, Time.timeScale);
            game.Wait(2.5f);
            Assert.Equal("land", Application.loadedLevelName);
            Assert.Equal(37, Stats.playerScore);
            Assert.True(Stats.completedLevels.worlds[0].completedLevels[0]);
            // World 0 level 0 is marked done both in the stats and in the prefs as world0_level0 =
            // 1.
            Assert.Equal(1, PlayerPrefs.GetInt("world0_level0"));

            // A level loaded with no stats makes them and keeps the ones it made, not the prefab.
            Object.Destroy(Stats.gameObject);
            game.Wait(0.02f);
            Load("Level_001");
            Assert.Same(Stats.gameObject, TheLevelManager.thePlayerStatsObject);
        }

        [Fact]
        public void PauseMenuResumesCalibratesAndQuits()
        {
            Level();
            // (0, 5) opens the pause menu, which slows time to 0.001. In the menu, (-12, -2)
            // resumes, (0, -2) calibrates and (12, -2) quits.
            game.Tap(0, 5);
            Assert.Equal(0.001f, Time.timeScale);
            Assert.True(UI.uiIsOpen);
            game.Tap(-12, -2);
            Assert.Equal(1, Time.timeScale);
            game.Wait(0.1f);
            Assert.True(UI.pauseMenu.dialogBoxGameObject == null);

            game.Tap(0, 5);
            game.Tap(0, -2);
            Assert.NotNull(UI.calibrateScreen.dialogBoxGameObject);
            Host.SetTilt(0.3f);
            // A tap on the calibrate screen stores the current tilt of 0.3 as the phone
            // orientation and restores time.
            game.Tap(0, 5);
            Assert.Equal(0.3f, UI.phoneOrientation);
            Assert.Equal(1, Time.timeScale);

            game.Wait(2);
            game.Tap(0, 5);
            game.Tap(12, -2);
            Assert.Equal("startMenu", Application.loadedLevelName);
            game.Wait(0.1f);
            Assert.Equal(1, Time.timeScale);
            // Quitting to the start menu restores normal speed and removes the player stats.
            Assert.Empty(Tagged("OBJ_PLAYERSTATS"));
        }

        [Fact]
        public void ACaughtSkullsRestartBoxReloadsTheLevel()
        {
            Level();
            Catch("skull");
            Assert.True(UI.uiIsOpen);
            game.Tap(0, 5);
            // Start loaded Level_001 once, so a second load line means the restart reloaded it.
            Assert.Equal(2, Lines.Count(l => l == "load scene Level_001"));
            Assert.Equal(1, Time.timeScale);
        }

        [Fact]
        public void HintsCloseOnATapAndDemoMessagesOfferTheFullVersion()
        {
            Level(keepMessage: true);
            // The seeded opening message may be a demo message rather than a hint, so the level is
            // opened a second time.
            if (UI.infoBox.dialogBoxGameObject == null) Level(keepMessage: true);
            GameObject hint = UI.infoBox.dialogBoxGameObject;
            Assert.Equal("hint1", Texture(hint));
            game.Tap(0, 5);
            game.Wait(0.1f);
            Assert.True(hint == null);
            Assert.False(UI.uiIsOpen);

            UI.demoMessage[1].Display();
            // The yes button prints the store link and leaves the box open. The no button at
            // (-11.5, -5) then closes it.
            game.Tap(11.5f, -5);
            Assert.Contains("open url market://details?id=com.example.fullversion", Lines);
            Assert.True(UI.uiIsOpen);
            game.Tap(-11.5f, -5);
            game.Wait(0.1f);
            Assert.True(UI.demoMessage[1].dialogBoxGameObject == null);
            Assert.Equal(1, Time.timeScale);
        }

        [Fact]
        public void SoundsTakeTheFirstFreeOfThreeSourcesAndOnlyWhenSoundIsOn()
        {
            Level();
            // With sound off the clip never reaches a source.
            UI.StartCoroutine(UI.PlaySound(new AudioClip("off", 1)));
            Assert.DoesNotContain("play off", Lines);

            UI.soundIsEnabled = true;
            foreach (float length in new[] { 1f, 1f, 1f, 0.5f, 1f })
                UI.StartCoroutine(UI.PlaySound(new AudioClip("clip" + length, length)));
            // Five clips are started at once, with three sources. Right after, "play clip1" has
            // been printed four times and the half-second clip not at all. All three sources are
            // empty by 1.1 seconds.
            Assert.Equal(4, Lines.Count(l => l == "play clip1"));
            Assert.DoesNotContain("play clip0.5", Lines);
            game.Wait(1.1f);
            Assert.All(UI.theSoundSource, s => Assert.Null(s.clip));
        }

        [Fact]
        public void KeysEndTheRoundShakeTheCameraAndLeave()
        {
            Level();
            Vector3 home = Camera.main.transform.position;
            // Key 2 moves the camera off its spot, and about two seconds later it is back exactly.
            game.Key("2");
            game.Wait(0.1f);
            Assert.NotEqual(home, Camera.main.transform.position);
            game.Wait(2.1f);
            Assert.Equal(home, Camera.main.transform.position);

            Stats.currentWorld = 3;
            TheLevelManager.score = 40;
            // Key 1 sets the time to 1 second and the world and score to 0.
            game.Key("1");
            Assert.Equal((1, 0, 0), (TheLevelManager.timeRemaining, Stats.currentWorld, TheLevelManager.score));

            // Escape with the pause menu open; the next game's level still ends into the land.
            game.Tap(0, 5);
            game.Key("escape");
            game.Wait(0.1f);
            Assert.Equal("startMenu", Application.loadedLevelName);
            // Escape with the pause menu open goes to the start menu without quitting and removes
            // the stats, yet a fresh game's level still ends in the land.
            Assert.False(Host.HasQuit);
            Assert.Empty(Tagged("OBJ_PLAYERSTATS"));
            game.Tap(-13, 4);
            game.Wait(0.06f);
            CloseMessages();
            TheLevelManager.timeRemaining = 1;
            game.Wait(3.6f);
            Assert.Equal("land", Application.loadedLevelName);
        }

        [Fact]
        public void PanSwapsRebuildTheGoalWithTheNextAvailablePan()
        {
            Level();
            goal_movement goal = Goal.GetComponent<goal_movement>();
            // Waits a frame for the rebuild, then returns the only textured child of the goal.
            string Tile() { game.Wait(0.02f); return Enumerable.Range(0, Goal.transform.childCount).Select(i => Goal.transform.GetChild(i).gameObject).Select(Texture).Single(t => t != null); }
            goal.SwapPanForward();
            Assert.Equal("pan_tile1", Tile());
            goal.SwapPanForward();
            // Forward from pan_tile1 comes round to pan_tile0, and back returns to pan_tile1.
            Assert.Equal("pan_tile0", Tile());
            goal.SwapPanBack();
            Assert.Equal("pan_tile1", Tile());

            // With pan 0 unavailable, swapping either way skips it and keeps pan_tile1.
            goal.availablePans[0].isAvailable = false;
            goal.SwapPanForward();
            Assert.Equal("pan_tile1", Tile());
            goal.SwapPanBack();
            Assert.Equal("pan_tile1", Tile());
        }
    }
}
