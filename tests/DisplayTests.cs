/*
 * Checks the score and time readouts, each drawn as one numeral quad per digit whose textures,
 * read left to right, spell the number. Redrawing a shorter score must leave only the new digits.
 * The time's leftmost digit moves right as the number gets shorter.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class DisplayTests : Harness
    {
        [Fact]
        public void ScoreIsDrawnOneNumeralPerDigitAndRedrawnAlone()
        {
            Load("Level_001");
            Manager<LevelManager>("GAMEMANAGER").score = 305;
            UI.theScoreDisplay.Display();
            game.Wait(0.1f);
            Assert.Equal("305", Numerals("UI_SCORE"));
            Assert.All(Tagged("UI_SCORE"), o => Assert.True(o.transform.parent == null || o.layer == 8));

            Manager<LevelManager>("GAMEMANAGER").score = 42;
            UI.theScoreDisplay.Display();
            game.Wait(1.5f); // a hint may hold play at a thousandth of its speed
            Assert.Equal("42", Numerals("UI_SCORE"));
            Assert.Equal(-18, Tagged("UI_SCORE").Min(o => o.transform.position.x));
        }

        [Fact]
        public void TimeIsDrawnRightAligned()
        {
            Load("Level_001");
            Assert.Equal("120", Numerals("UI_TIME"));
            // The expected leftmost x is 19 less two per digit: 20 - 1 - 3 * 2 = 13 for the three
            // digits of 120, and 20 - 1 - 2 = 17 for the single digit 9 below.
            Assert.Equal(20 - 1 - 3 * 2, Tagged("UI_TIME").Min(o => o.transform.position.x));
            Manager<LevelManager>("GAMEMANAGER").timeRemaining = 9;
            UI.theTimeDisplay.Display();
            Assert.Equal("9", Numerals(UI.theTimeDisplay.theNumberObject));
            Assert.Equal(20 - 1 - 2, UI.theTimeDisplay.theNumberObject.transform.position.x);
        }
    }
}
