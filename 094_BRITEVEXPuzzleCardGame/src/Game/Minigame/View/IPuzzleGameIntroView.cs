/*
 * Intro view that holds rewards and raises GetStartedClicked. It sets the coins and button texts
 * and switches to the with-rewards form.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View
{
    using System;
    using Rewards;

    public interface IPuzzleGameIntroView : IPuzzleMinigameRewardsHolder
    {
        event Action GetStartedClicked;

        void SetCoins(string coinsStr);

        void SetGetStartedBtnText(string btnText);

        void WithRewards();
    }
}
