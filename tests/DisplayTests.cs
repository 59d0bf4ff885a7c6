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
        }
    }
}
