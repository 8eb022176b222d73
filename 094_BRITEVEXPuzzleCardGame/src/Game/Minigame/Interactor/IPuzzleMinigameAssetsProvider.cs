/*
 * Gives the asset URL for a reward type.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor
{
    using Common.Model;

    public interface IPuzzleMinigameAssetsProvider
    {
        string GetRewardAssetUrl(PuzzleGameRewardType type);
    }
}
