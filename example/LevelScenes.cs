// The level scenes (Level_001 to Level_100, and Level_Survival), built in code with blank placeholder art.
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        // The spawn list: one piece of each effect, plain pieces of several values and sounds, and one locked piece.
        public static readonly (string name, TypesOfEffects effect, enum_TypesOfSounds sound, int value, float likelihood)[] Pieces =
        {
            ("gem", TypesOfEffects.none, enum_TypesOfSounds.gem, 5, 10), ("metal", TypesOfEffects.none, enum_TypesOfSounds.metal, 10, 8),
            ("fish", TypesOfEffects.none, enum_TypesOfSounds.fish, 20, 5), ("boot", TypesOfEffects.none, enum_TypesOfSounds.boot, -5, 4),
            ("speedup", TypesOfEffects.speedUpAll, enum_TypesOfSounds.speedup, 0, 2), ("slowdown", TypesOfEffects.slowDownAll, enum_TypesOfSounds.speeddown, 0, 2),
            ("magnet", TypesOfEffects.magnetic, enum_TypesOfSounds.magnet, 0, 2), ("repulsor", TypesOfEffects.repulsive, enum_TypesOfSounds.repulsor, 0, 2),
            ("bomb", TypesOfEffects.explosive, enum_TypesOfSounds.bomb, 0, 2), ("bomb_medium", TypesOfEffects.explosive_med, enum_TypesOfSounds.bomb, 0, 1),
            ("bomb_large", TypesOfEffects.explosive_lrg, enum_TypesOfSounds.bomb, 0, 1), ("clock", TypesOfEffects.addTime, enum_TypesOfSounds.gem, 0, 2),
            ("skull", TypesOfEffects.skull, enum_TypesOfSounds.skull, 0, 1), ("poison", TypesOfEffects.poison, enum_TypesOfSounds.speeddown, 0, 1),
            ("moonstone", TypesOfEffects.moonstone, enum_TypesOfSounds.crystalSmall, 0, 1), ("lead", TypesOfEffects.lead, enum_TypesOfSounds.metal, 0, 1),
            ("reverse", TypesOfEffects.reverse, enum_TypesOfSounds.speeddown, 0, 1), ("coal", TypesOfEffects.coal, enum_TypesOfSounds.metal, 0, 2),
            ("gold", TypesOfEffects.none, enum_TypesOfSounds.crystalBig, 50, 2),
        };

        /// <summary>
        /// Makes one piece prefab per Pieces entry, at the same index, so SpawnerPrefab can pair
        /// pieces[i] with Pieces[i].
        /// </summary>
        static GameObject[] PiecePrefabs()
        {
            // Every piece shares these two dirt prefabs through the same array instance.
            var dirt = new[] { Prefab("Dirt", null, PrimitiveType.Quad, new Vector3(1.5f, 1.5f, 1), "dirt_ash"), Prefab("Dirt", null, PrimitiveType.Quad, new Vector3(1.5f, 1.5f, 1), "dirt_mud") };
            // One explosion and one mini explosion prefab are made per call and shared by every
            // piece.
            GameObject explosion = Prefab("Explosion", "EFFECT_EXPLOSION", PrimitiveType.Cube, new Vector3(8, 16, 8), "explosion");
            GameObject mini = Prefab("MiniExplosion", null, PrimitiveType.Cube, new Vector3(2, 2, 2), "explosion_mini");
            var prefabs = new GameObject[Pieces.Length];
            for (int i = 0; i < Pieces.Length; i++)
            {
                // The prefab name and its texture are both "piece_" plus the entry's name, and
                // every piece is tagged GAMEPIECE.
                prefabs[i] = Prefab("piece_" + Pieces[i].name, "GAMEPIECE", PrimitiveType.Cube, new Vector3(1.5f, 1.5f, 1), "piece_" + Pieces[i].name);
                prefabs[i].AddComponent<Rigidbody>();
                // The piece's fields are copied from the Pieces row at the same index.
                gamepiece_movement piece = prefabs[i].AddComponent<gamepiece_movement>();
                piece.pieceValue = Pieces[i].value;
                piece.pieceEffects = Pieces[i].effect;
                piece.collectedSoundType = Pieces[i].sound;
                piece.allDirtTypes = dirt;
                piece.explosionEffects = new[] { explosion };
                piece.explosionEffects_mini = new[] { mini };
            }
            return prefabs;
        }

        /// <summary>
        /// Adds a survival spawner or a normal spawner to the prefab, never both. Both read
        /// Pieces[i] for pieces[i], so pieces must come from PiecePrefabs in the same order.
        /// </summary>
        static GameObject SpawnerPrefab(GameObject[] pieces, bool survival)
        {
            GameObject prefab = Prefab(survival ? "SurvivalSpawner" : "Spawner", null);
            if (survival)
            {
                script_survivalSpawner spawns = prefab.AddComponent<script_survivalSpawner>();
                spawns.allSpawnItems = new spawnItem[pieces.Length];
                // increasesOverTime is true only for positive values (gem, metal, fish and gold);
                // the boot (-5) and every zero-value effect piece stay flat.
                for (int i = 0; i < pieces.Length; i++)
                    spawns.allSpawnItems[i] = new spawnItem { gamePiece = pieces[i], likelihood = Pieces[i].likelihood, increasesOverTime = Pieces[i].value > 0 };
                // This is the skull's index in Pieces, 12 with the table shown, and -1 if no skull
                // entry exists. It is valid in allSpawnItems because both arrays share one order.
                spawns.indexNumberOfSkull = System.Array.FindIndex(Pieces, p => p.effect == TypesOfEffects.skull);
                return prefab;
            }
            spawner spawn = prefab.AddComponent<spawner>();
            spawn.allSpawnItems = new SpawnItems[pieces.Length];
            for (int i = 0; i < pieces.Length; i++)
            {
                // The flags below depend on the entry names, so renaming a Pieces row changes
                // them. Gold is the only locked piece. The three bombs and coal are reduced by
                // water, coal and metal are raised by fire, and fish is reduced by fire.
                string name = Pieces[i].name;
                spawn.allSpawnItems[i] = new SpawnItems
                {
                    gamePiece = pieces[i], likelihood = Pieces[i].likelihood, isUnlocked = name != "gold",
                    isDecreasedByWater = name.StartsWith("bomb") || name == "coal", isIncreasedByFire = name == "coal" || name == "metal", isDecreasedByFire = name == "fish",
                };
            }
            return prefab;
        }

        // The goal: a collider tagged GOAL, and two available pans and one unavailable.
        static GameObject GoalPrefab()
        {
            GameObject goal = Prefab("Goal", "GOAL", PrimitiveType.Cube, new Vector3(6, 1, 4));
            // Each pan gets its own prefabs. isAvailable = i < 2 makes pans 0 and 1 available and
            // pan 2 not.
            var pans = new allPanTypes[3];
            for (int i = 0; i < pans.Length; i++)
                pans[i] = new allPanTypes
                {
                    graphicTile = Prefab("PanTile", null, PrimitiveType.Quad, new Vector3(6, 6, 1), "pan_tile" + i).transform,
                    innerSection = Prefab("PanInner", "PAN_INNER", PrimitiveType.Cube, new Vector3(5, .5f, 2)).transform,
                    outerSections = new[] { Prefab("PanOuter", "PAN_OUTER", PrimitiveType.Cube, new Vector3(.5f, 3, 2)).transform, Prefab("PanOuter", "PAN_OUTER", PrimitiveType.Cube, new Vector3(.5f, 3, 2)).transform },
                    outerSections_Positions = new[] { new Vector3(-3, -7.5f, 0), new Vector3(3, -7.5f, 0) },
                    isAvailable = i < 2,
                };
            // The pans go to the goal's goal_movement component.
            goal.AddComponent<goal_movement>().availablePans = pans;
            return goal;
        }

        /// <summary>
        /// Builds one level scene: the UI with its pause, calibrate, skull and demo boxes, then a
        /// GameManager with spawner, trash, lights, camera, goal, obstacles and sounds. The number
        /// only decides day or night.
        /// </summary>
        static void Level(int number, bool survival)
        {
            var material = new Material("ui");
            uimanager ui = UIManager(survival ? enum_typesOfUIBehaviors.survival : enum_typesOfUIBehaviors.level, material);
            ui.pauseMenu = new pauseMenu_dialogBoxType
            {
                dialogBoxTexture = Tex("pause_title"), dialogBoxScrollTexture = Tex("pause_scroll"), buttonMaterial = material,
                text_resume = Tex("text_resume"), text_calibrate = Tex("text_calibrate"), text_quit = Tex("text_quit"),
            };
            ui.calibrateScreen = Box("calibrate", "UI_CALIBRATE", enum_dialogBoxEffects.calibrate, material);
            ui.skullRestartLevel = Box("skull_restart", "UI_DISPLAY", enum_dialogBoxEffects.restartLevel, material);
            // Both demo messages use the buyfull yes-effect.
            ui.demoMessage = new[] { YesNoBox("demo_message0", enum_DialogYesNoEffects.buyfull, material), YesNoBox("demo_message1", enum_DialogYesNoEffects.buyfull, material) };
            ui.theScoreDisplay = new numberDisplayType();
            ui.theTimeDisplay = new numberDisplayType { isTimeDisplay = true };
            ui.infoBox = new dialogBoxType();
            if (survival)
            {
                // Only survival gets a game-over box, and it shows the optional scores.
                ui.survivalGameOver = YesNoBox("game_over", enum_DialogYesNoEffects.buyfull, material);
                ui.survivalGameOver.display_optionalScores = true;
            }

            LevelManager manager = new GameObject { name = "GameManager", tag = "GAMEMANAGER" }.AddComponent<LevelManager>();
            // Each build of a level makes a fresh set of piece prefabs and a single spawner.
            manager.allSpawners = new[] { SpawnerPrefab(PiecePrefabs(), survival) };
            GameObject trash = Prefab("Trash", "TRASH", PrimitiveType.Cube, new Vector3(60, 4, 4));
            // The same trash object fills all three slots.
            manager.allTrash = new[] { trash, trash, trash };
            manager.theLight = Prefab("Light", "LIGHT");
            manager.theNightLight = Prefab("NightLight", "LIGHT");
            manager.theUILight = Prefab("UILight", null);
            manager.theCamera = CameraPrefab();
            // Even-numbered normal levels are night, so Level_002 is night and Level_001 is day.
            // Survival passes 0 but is forced to day by the !survival test.
            manager.isNightLevel = !survival && number % 2 == 0;
            manager.theBackgroundTexture = Tex(manager.isNightLevel ? "background_night" : "background_day");
            manager.theGoal = GoalPrefab();
            // This uses the player-stats prefab that UIManager made above, so the UI must be built
            // first.
            manager.thePlayerStatsObject = ui.prefab_playerStats;
            // obstacleTags and obstaclePlaces are parallel: obstacle i takes tag i and place i, so
            // OBSTACLE_WARP sits at (14, -2, 0). Each prefab's name and texture are the
            // lower-cased tag.
            var obstacleTags = new[] { "OBSTACLE_SLOW", "OBSTACLE_PUSHRIGHT", "OBSTACLE_CRYSTAL", "OBSTACLE_WARP" };
            var obstaclePlaces = new[] { new Vector3(-12, 8, 0), new Vector3(12, 6, 0), new Vector3(-14, -1, 0), new Vector3(14, -2, 0) };
            manager.obstacles = new obstacleObject[obstacleTags.Length];
            for (int i = 0; i < obstacleTags.Length; i++)
                manager.obstacles[i] = new obstacleObject
                {
                    obstacle_gameObject = Prefab(obstacleTags[i].ToLower(), obstacleTags[i], PrimitiveType.Cube, new Vector3(4, 1, 2), obstacleTags[i].ToLower()),
                    obstacle_location = obstaclePlaces[i],
                };
            manager.poisonMaterial = new Material("poison");
            manager.musicFile = Clip("music_level");
            // Gem, metal and bomb sounds get two clips each; every other sound gets one.
            manager.allGemSounds = new[] { Clip("gem0"), Clip("gem1") };
            manager.allMetalSounds = new[] { Clip("metal0"), Clip("metal1") };
            manager.allBombSounds = new[] { Clip("bomb0"), Clip("bomb1") };
            manager.skullSound = Clip("skull");
            manager.fishSound = Clip("fish");
            manager.speedupSound = Clip("speedup");
            manager.speeddownSound = Clip("speeddown");
            manager.magnetSound = Clip("magnet");
            manager.repulsorSound = Clip("repulsor");
            manager.crystalBigSound = Clip("crystal_big");
            manager.crystalSmallSound = Clip("crystal_small");
            manager.bootSound = Clip("boot");
            manager.hintTextures = new[] { Tex("hint0"), Tex("hint1") };
            manager.dialogBoxScrollTexture = Tex("dialog_scroll");
            // Dialog boxes use the same material as the UI buttons.
            manager.dialogBoxMaterial = material;
        }
    }
}
