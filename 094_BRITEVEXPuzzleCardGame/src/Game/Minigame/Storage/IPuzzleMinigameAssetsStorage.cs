/*
 * Read-only lookup of the asset URL for a reward type.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Storage
{
    using Common.Model;

    public interface IPuzzleMinigameAssetsStorage
    {
        string GetRewardAssetUrl(PuzzleGameRewardType type);
    }
}
