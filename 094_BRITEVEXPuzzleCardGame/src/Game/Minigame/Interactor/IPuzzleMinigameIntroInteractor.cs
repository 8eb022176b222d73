/*
 * Exposes the highest coin win and the reward array shown at the intro.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor
{
    using Common.Model;

    public interface IPuzzleMinigameIntroInteractor
    {
        double MaxWinCoins { get; }

        PuzzleGameReward[] Rewards { get; }
    }
}
