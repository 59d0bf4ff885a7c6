/*
 * Tests for the title card and start menu. Each test loads a scene, then drives it with timed
 * waits, taps at fixed coordinates and key presses. It then asserts on the loaded scene name,
 * saved PlayerPrefs, the player stats, UI state and the harness's logged lines. A tap coordinate
 * stands for one button, so moving a button in a scene means changing the matching coordinates
 * here. Some tests set PlayerPrefs before loading so the menu finds them when it starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    // The title card and the start menu.
    public class StartMenuTests : Harness
    {
        void StartMenu() => Load("startMenu");

        [Fact]
        public void TitleCardGivesWayToTheStartMenuAfterThreeSeconds()
        {
            // Together with the 0.2 seconds below, 2.9 brackets the three-second switch: the title
            // card is still loaded at 2.9 and the start menu is loaded by 3.1.
            Load("titlecard", 2.9f);
            Assert.Equal("titlecard", Application.loadedLevelName);
            game.Wait(0.2f);
            Assert.Equal("startMenu", Application.loadedLevelName);
        }

        [Fact]
        public void BillboardShowsItsFramesInTurnAndLoops()
        {
            Load("titlecard", 0.14f);
            GameObject billboard = Named("Billboard");
            // Samples the billboard's texture four times, 0.25 seconds apart from 0.14, at 0.14,
            // 0.39, 0.64 and 0.89. Frame0 coming back on the fourth sample shows the three frames
            // loop. Select is lazy, so the waits only run when ToArray enumerates it.
            var seen = Enumerable.Range(0, 4).Select(_ => { string t = Texture(billboard); game.Wait(0.25f); return t; });
            Assert.Equal(new[] { "title_frame0", "title_frame1", "title_frame2", "title_frame0" }, seen.ToArray());
        }

        [Fact]
        public void BillboardWithoutLoopsStopsOnTheLastFrame()
        {
            Host.LoadFirstScene("titlecard");
            // Loops are switched off right after loading, before any time passes, so after two
            // seconds the billboard must hold its last frame.
            Named("Billboard").GetComponent<animate_billboard>().loops = false;
            game.Wait(2);
            Assert.Equal("title_frame2", Texture(Named("Billboard")));

            Host.LoadFirstScene("titlecard");
            // An empty frame array must not stop the scene: 0.1 seconds later the title card is
            // still the loaded level.
            Named("Billboard").GetComponent<animate_billboard>().animationFrames = new Texture[0];
            game.Wait(0.1f);
            Assert.Equal("titlecard", Application.loadedLevelName);
        }

        [Fact]
        public void StartMenuShowsFiveButtonsWithFadedBackgrounds()
        {
            StartMenu();
            var faces = UI.allMenuButtons.Select(b => b.menuButtonGameObject).ToArray();
            // Buttons come in the order start, resume, survival, quit, facebook. The scale check
            // below uses the same order, with quit and facebook smaller at 8.
            Assert.Equal(new[] { "menu_start", "menu_resume", "menu_survival", "menu_quit", "menu_facebook" }, faces.Select(Texture));
            // Each button's first child is its faded background, whose material alpha must be 0.2.
            Assert.All(faces, f => Assert.Equal(0.2f, f.transform.GetChild(0).renderer.sharedMaterial.color.a));
            Assert.Equal(new[] { 10f, 10, 10, 8, 8 }, faces.Select(f => f.transform.localScale.x));
        }

        [Fact]
        public void StartBeginsANewGameAtLevelOne()
        {
            // A leftover score of 99 shows that starting a new game resets player_score to 0.
            PlayerPrefs.SetInt("player_score", 99);
            StartMenu();
            game.Tap(-13, 4);
            Assert.Equal("Level_001", Application.loadedLevelName);
            Assert.Equal(gameModes.normal, Stats.gameMode);
            Assert.Equal(0, PlayerPrefs.GetInt("player_score"));
        }

        [Fact]
        public void ResumeFillsNewStatsFromTheSavedPrefsAndOpensTheOverworld()
        {
            PlayerPrefs.SetInt("player_score", 120);
            PlayerPrefs.SetInt("player_currentLevel", 3);
            PlayerPrefs.SetInt("player_currentWorld", 1);
            PlayerPrefs.SetInt("player_inv_5", 1);
            // Slot 6 is saved as 2, not 1, and the inventory check below expects it not to count
            // as owned.
            PlayerPrefs.SetInt("player_inv_6", 2);
            PlayerPrefs.SetInt("world1_level2", 1);
            StartMenu();
            game.Tap(0, 4);
            Assert.Equal("overworld", Application.loadedLevelName);
            playerstats stats = Stats;
            Assert.Equal((120, 3, 1, gameModes.normal), (stats.playerScore, stats.currentLevel, stats.currentWorld, stats.gameMode));
            // Checks slots 0 to 74; only slot 5 may be owned.
            Assert.Equal(new[] { 5 }, Enumerable.Range(0, 75).Where(i => stats.playerInventory[i].owned));
            Assert.True(stats.completedLevels.worlds[1].completedLevels[2]);
            Assert.Equal(1, stats.completedLevels.worlds.Sum(w => w.completedLevels.Count(done => done)));
        }

        [Fact]
        public void SurvivalStartsASurvivalRun()
        {
            StartMenu();
            game.Tap(13, 4);
            Assert.Equal("Level_Survival", Application.loadedLevelName);
            Assert.Equal(gameModes.survival, Stats.gameMode);
        }

        [Fact]
        public void QuitAndEscapeQuitAndFacebookOpensItsPage()
        {
            StartMenu();
            // The facebook tap must log a URL open without quitting; only the quit tap after it
            // sets HasQuit.
            game.Tap(7, -7);
            Assert.Contains(Lines, l => l.StartsWith("open url https://"));
            Assert.False(Host.HasQuit);
            game.Tap(-7, -7);
            Assert.True(Host.HasQuit);

            // Resets the host and registers the scenes again so escape is tried on a fresh start
            // menu with HasQuit false.
            Host.Reset(null);
            Example.Scenes.Register();
            StartMenu();
            game.Key("escape");
            Assert.True(Host.HasQuit);
        }

        [Fact]
        public void StartMenuTogglesOnlyFlipAndSave()
        {
            StartMenu();
            // Sound sits at (-17, -9) and music at (17, -9). From off, one tap each turns both on
            // and saves 1, and a second tap turns both off and saves 0.
            game.Tap(-17, -9);
            game.Tap(17, -9);
            Assert.Equal((1, 1), (PlayerPrefs.GetInt("soundEnabled"), PlayerPrefs.GetInt("musicEnabled")));
            Assert.True(UI.soundIsEnabled && UI.musicIsEnabled);
            game.Tap(-17, -9);
            game.Tap(17, -9);
            Assert.Equal((0, 0), (PlayerPrefs.GetInt("soundEnabled"), PlayerPrefs.GetInt("musicEnabled")));
            Assert.False(UI.soundIsEnabled || UI.musicIsEnabled);
        }

        [Fact]
        public void AudioButtonsAreBuiltBySavedSettingAndToggleTheScenesMusic()
        {
            // Only music is saved as enabled, so after resume the music button is built showing on
            // and the sound button off.
            PlayerPrefs.SetInt("musicEnabled", 1);
            StartMenu();
            game.Tap(0, 4);
            // The audio buttons do not exist 0.4 seconds after the resume tap but do by 0.6.
            game.Wait(0.4f);
            Assert.Empty(Tagged("UI_MUSIC"));
            game.Wait(0.2f);
            Assert.Equal("music_on", Texture(Tagged("UI_MUSIC").Single()));
            Assert.Equal("sound_off", Texture(Tagged("UI_AUDIO").Single()));
            Assert.Contains("play music_world", Lines);

            // Tapping (-14, -10) toggles music: off saves 0 and logs a stop of music_world, and a
            // second tap plays it again.
            game.Tap(-14, -10);
            game.Wait(0.1f);
            Assert.Equal("music_off", Texture(Tagged("UI_MUSIC").Single()));
            Assert.Equal(0, PlayerPrefs.GetInt("musicEnabled"));
            Assert.Equal("stop music_world", Lines.Last(l => l.Contains("music_world")));
            game.Tap(-14, -10);
            Assert.Equal("play music_world", Lines.Last(l => l.Contains("music_world")));

            // Tapping (-18, -10) turns sound on and saves 1.
            game.Tap(-18, -10);
            game.Wait(0.1f);
            Assert.Equal("sound_on", Texture(Tagged("UI_AUDIO").Single()));
            Assert.Equal(1, PlayerPrefs.GetInt("soundEnabled"));
        }
    }
}
