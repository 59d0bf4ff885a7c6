/*
 * Drives the shop scene and the level map through taps at world coordinates and checks the stats,
 * prefs and drawn objects. Each test builds its state the way the game would: a new game from the
 * start menu with stats overwritten, or prefs written before a Resume. Category buttons sit in a
 * row given by Column, and their items open in a column under them. The last test plays one full
 * round from a level through the shop and map to the next level, then leaves it and resumes to
 * prove the progress was saved.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    // The land (the shop) and the overworld (the map), and the whole round.
    public class LandTests : Harness
    {
        static LandManager TheLandManager => Manager<LandManager>("LANDMANAGER");
        /// <summary>
        /// Tap x for a category button, 4.8 apart from -16.8: Column(0) = -16.8, Column(1) = -12,
        /// and Column(7) = 16.8, the next-level button.
        /// </summary>
        static float Column(int category) => -16.8f + 4.8f * category;

        // A new game's stats with this score, world and items, then the land; its message closed unless kept.
        void Land(int score, int world = 1, bool keepMessage = false, params int[] owned)
        {
            // Tapping (-13, 4) starts a new game. The score, world and items are written after it,
            // so they land on that game's stats before the land scene reads them.
            Load("startMenu");
            game.Tap(-13, 4);
            Stats.playerScore = score;
            Stats.currentWorld = world;
            foreach (int i in owned) Stats.playerInventory[i].owned = true;
            Host.LoadFirstScene("land");
            game.Wait(0.3f);
            // The extra short wait lets the cleared box go before the test looks at the scene.
            if (!keepMessage) UI.infoBox.Clear();
            game.Wait(0.02f);
        }

        /// <summary>
        /// Only scene roots are searched, so items placed in the land are counted, and any with
        /// that tag nested under other objects are not.
        /// </summary>
        static GameObject[] Placed(string tag) => Host.SceneRoots().Where(o => o.tag == tag).ToArray();

        [Fact]
        public void LandShowsTheWorldsBackgroundTheOwnedItemsAndTheScore()
        {
            Land(250, 2, owned: new[] { 3, 12 });
            GameObject background = WithTexture("land_world2").Single();
            // The background's x scale is expected to be 35 * 20 / 21.5, about 32.56.
            Assert.Equal(35 * 20 / 21.5f, background.transform.localScale.x, 3);
            // Houses are listed before pets, so the owned items 3 and 12 must read item3 then
            // item12.
            Assert.Equal(new[] { "item3", "item12" }, Placed("ITEM_HOUSE").Concat(Placed("ITEM_PET")).Select(Texture));
            Assert.Equal("250", Numerals("UI_SCORE"));
            Assert.Equal(-1.2f, Tagged("UI_SCORE").Min(o => o.transform.position.x), 3);
            Assert.True(UI.infoBox.dialogBoxGameObject == null);
        }

        [Fact]
        public void WorldZeroShowsOneOfTheLastLandMessagesHalfTheTime()
        {
            int shown = 0;
            for (int run = 0; run < 8; run++)
            {
                Land(0, 0, keepMessage: true);
                if (UI.infoBox.dialogBoxGameObject == null) continue;
                shown++;
                Assert.Contains(Texture(UI.infoBox.dialogBoxGameObject), new[] { "land_message9", "land_message10", "land_message11" });
                // A tap anywhere closes the message.
                game.Tap(0, 0);
                game.Wait(0.1f);
                Assert.True(UI.infoBox.dialogBoxGameObject == null);
            }
            Assert.InRange(shown, 1, 7);
        }

        [Fact]
        public void ACategoryOpensItsItemsClosesTheOthersAndATapElsewhereClosesAll()
        {
            Land(12);
            game.Tap(Column(0), 6);
            childButtonType[] houses = UI.allParentButtons[0].childButtons;
            Assert.All(houses, c => Assert.True(c.childButtonGameObject.transform.GetChild(0).renderer.enabled));
            // With a score of 12 the first house is drawn at full red and the second at 0.4, the
            // greyed shade also used for an item that can't be afforded.
            Assert.Equal(new[] { 1f, 0.4f }, houses.Select(c => c.childButtonGameObject.transform.GetChild(1).renderer.sharedMaterial.color.r));

            game.Tap(Column(1), 6);
            Assert.False(UI.allParentButtons[0].isCurrentlyOpen);
            // Opening another category closes this one and turns off its items' colliders, so they
            // can't be tapped while hidden.
            Assert.All(houses, c => Assert.False(c.childButtonGameObject.transform.GetChild(0).collider.enabled));
            GameObject pet = UI.allParentButtons[1].childButtons[0].childButtonGameObject;

            game.Tap(Column(0), 6);
            // Reopening reuses the same child button objects rather than making new ones.
            Assert.Same(houses[0].childButtonGameObject, UI.allParentButtons[0].childButtons[0].childButtonGameObject);
            Assert.True(houses[0].childButtonGameObject.transform.GetChild(0).renderer.enabled);
            // Tapping an open category a second time closes it.
            game.Tap(Column(0), 6);
            Assert.False(UI.allParentButtons[0].isCurrentlyOpen);
            Assert.False(houses[0].childButtonGameObject.transform.GetChild(0).renderer.enabled);
            game.Tap(Column(0), 6);
            // A tap away from every button at (0, -10) closes whichever category is open.
            game.Tap(0, -10);
            Assert.False(houses[0].childButtonGameObject.transform.GetChild(0).renderer.enabled);
            Assert.False(pet.transform.GetChild(0).renderer.enabled);
            Assert.DoesNotContain(UI.allParentButtons, p => p.isCurrentlyOpen);
        }

        [Fact]
        public void BuyingRefundsTheSameTypeFirstThenPaysPlacesAndShowsTheScore()
        {
            // Items 0 and 5 end up refunded by buying item 1, so they are houses, and item 11 is a
            // pet that stays.
            Land(15, owned: new[] { 0, 5, 11 });
            game.Tap(Column(0), 6);
            game.Tap(Column(0), -5);
            game.Wait(0.2f);
            // The new score is the start plus the refunds less the price: 15 + price(0) + price(5)
            // - price(1).
            Assert.Equal(15 + ItemPrices(0, 5) - Scenes.ItemPrice(1), TheLandManager.theScore);
            Assert.Equal(TheLandManager.theScore, Stats.playerScore);
            // Items 0 to 74 are checked, and after the purchase only items 1 and 11 may be owned.
            Assert.Equal(new[] { 1, 11 }, Enumerable.Range(0, 75).Where(i => Stats.playerInventory[i].owned));
            Assert.Contains("item1", Placed("ITEM_HOUSE").Select(Texture));
            Assert.Contains("item11", Placed("ITEM_PET").Select(Texture));
            Assert.Equal(TheLandManager.theScore.ToString(), Numerals("UI_SCORE"));
        }

        static int ItemPrices(params int[] items) => items.Sum(Scenes.ItemPrice);

        [Fact]
        public void APriceEqualToTheScoreIsAcceptedAndAHigherOneGreyedAndRefused()
        {
            // A score exactly equal to item 11's price is the boundary case.
            Land(Scenes.ItemPrice(11));
            game.Tap(Column(1), 6);
            // In the pets column the second item, item 12, is dearer than the score, so its icon's
            // green is 0.4.
            Assert.Equal(0.4f, UI.allParentButtons[1].childButtons[1].childButtonGameObject.transform.GetChild(0).renderer.sharedMaterial.color.g);
            game.Tap(Column(1), -5);
            Assert.Contains("cant afford!", Lines);
            Assert.False(Stats.playerInventory[12].owned);
            // y 0.5 is the first item of the open column, item 11, and buying it spends the whole
            // score.
            game.Tap(Column(1), 0.5f);
            Assert.True(Stats.playerInventory[11].owned);
            Assert.Equal(0, TheLandManager.theScore);
        }

        [Fact]
        public void NextLevelSavesTheProgressAndOpensTheOverworld()
        {
            Land(40, 3, owned: new[] { 2, 47 });
            // The level is set on the manager, and the saved prefs must carry it through.
            TheLandManager.theCurrentLevel = 6;
            game.Tap(Column(7), 6);
            Assert.Equal("overworld", Application.loadedLevelName);
            Assert.Equal((40, 6, 3), (PlayerPrefs.GetInt("player_score"), PlayerPrefs.GetInt("player_currentLevel"), PlayerPrefs.GetInt("player_currentWorld")));
            // Inventory is saved as one pref per item, player_inv_0 to player_inv_74, where 1
            // marks an owned item.
            Assert.Equal(new[] { 2, 47 }, Enumerable.Range(0, 75).Where(i => PlayerPrefs.GetInt("player_inv_" + i) == 1));
        }

        [Theory]
        [InlineData(0)] [InlineData(1)] [InlineData(2)] [InlineData(3)] [InlineData(4)]
        [InlineData(5)] [InlineData(6)] [InlineData(7)] [InlineData(8)] [InlineData(9)]
        public void AMerchantsYesMovesToItsWorldRefundsEveryItemAndOpensTheOverworld(int world)
        {
            Land(5, owned: new[] { 0, 30 });
            // Each world index has its own merchant box, and (11.5, -5) is that box's yes button.
            UI.bankerTextures[world].Display();
            game.Tap(11.5f, -5);
            Assert.Equal("overworld", Application.loadedLevelName);
            Assert.Equal(world, Stats.currentWorld);
            // Moving worlds refunds every owned item: 5 + price(0) + price(30), with nothing left
            // owned.
            Assert.Equal(5 + ItemPrices(0, 30), Stats.playerScore);
            Assert.DoesNotContain(Stats.playerInventory, i => i.owned);
            // Time must be back to normal speed once the box has gone.
            Assert.Equal(1, Time.timeScale);
        }

        [Fact]
        public void AMerchantsNoClosesTheBox()
        {
            Land(5);
            UI.bankerTextures[4].Display();
            // (-11.5, -5) is the no button: the box closes and the scene and world stay as they
            // were.
            game.Tap(-11.5f, -5);
            game.Wait(0.1f);
            Assert.True(UI.bankerTextures[4].dialogBoxGameObject == null);
            Assert.Equal(("land", 1), (Application.loadedLevelName, Stats.currentWorld));
        }

        // The overworld reached with Resume, from saved progress.
        void Overworld(int world, params int[] completedLevels)
        {
            // Completed levels are saved under world{w}_level{l}, set to 1, before the start menu
            // reads them.
            PlayerPrefs.SetInt("player_currentWorld", world);
            foreach (int level in completedLevels) PlayerPrefs.SetInt("world" + world + "_level" + level, 1);
            Load("startMenu");
            // (0, 4) is the start menu's Resume, which opens the map from the saved prefs.
            game.Tap(0, 4);
            game.Wait(0.2f);
        }

        [Fact]
        public void TheMapShowsTheWorldsLevelsDoneOrNotAndFitsTheScreen()
        {
            Overworld(4, 0, 7);
            Assert.Equal(40, WithTexture("map_world4").Single().transform.localScale.x, 3);
            // World 4's ten icons are named after levels 41 to 50: the level number is world * 10
            // + level + 1.
            var icons = Enumerable.Range(41, 10).Select(n => Named(Scenes.LevelName(n))).ToArray();
            Assert.Equal(Enumerable.Range(0, 10).Select(l => l == 0 || l == 7 ? "icon_done" : "icon_not_done"), icons.Select(Texture));
            // Icons stand in two rows of five, 6.4 apart: row y 4 starts at x -12.8, and row y -4
            // holds levels 5 to 9.
            Assert.Equal((-12.8f, 4f), (icons[0].transform.position.x, icons[0].transform.position.y));
            Assert.Equal(4, icons[0].transform.localScale.x, 3);
        }

        [Fact]
        public void ATapOnAnIconPlaysThatLevel()
        {
            Overworld(2);
            // (6.4, -4) is the fourth icon of the lower row, level 8. In world 2 that is level 2 *
            // 10 + 8 + 1 = 29.
            game.Tap(6.4f, -4);
            Assert.Equal("Level_029", Application.loadedLevelName);
            Assert.Equal(8, Stats.currentLevel);
        }

        [Fact]
        public void ARoundFromALevelThroughTheLandAndMapToTheNextLevelAndBackWithResume()
        {
            Load("startMenu");
            game.Tap(-13, 4);
            game.Wait(0.06f);
            CloseMessages();
            // A time of one second makes the countdown end almost at once. The score of 30 is then
            // banked into the stats.
            Manager<LevelManager>("GAMEMANAGER").score = 30;
            Manager<LevelManager>("GAMEMANAGER").timeRemaining = 1;
            game.Wait(3.5f);
            Assert.Equal("land", Application.loadedLevelName);
            UI.infoBox.Clear();
            Assert.Equal("30", Numerals("UI_SCORE"));
            game.Tap(Column(0), 6);
            // y 0.5 buys the first house, item 0, which costs price(0) from the 30.
            game.Tap(Column(0), 0.5f);
            game.Tap(Column(7), 6);
            game.Wait(0.2f);
            Assert.Equal("icon_done", Texture(Named("Level_001")));
            // On the map, (0, 4) is the middle icon of the top row, level 2, hence Level_003.
            game.Tap(0, 4);
            Assert.Equal("Level_003", Application.loadedLevelName);

            game.Wait(0.06f);
            CloseMessages();
            // Leaving the level with escape, then Resume at (0, 4), must bring back what the
            // next-level button saved.
            game.Key("escape");
            game.Wait(0.1f);
            game.Tap(0, 4);
            game.Wait(0.2f);
            Assert.Equal("overworld", Application.loadedLevelName);
            Assert.Equal(30 - Scenes.ItemPrice(0), Stats.playerScore);
            Assert.True(Stats.playerInventory[0].owned);
            Assert.Equal("icon_done", Texture(Named("Level_001")));
        }
    }
}
