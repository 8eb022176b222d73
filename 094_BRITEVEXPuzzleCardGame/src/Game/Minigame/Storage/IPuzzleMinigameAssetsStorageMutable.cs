/*
 * Adds a setter for the asset URL of each reward type to the read-only storage.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Storage
{
    using Common.Model;

    public interface IPuzzleMinigameAssetsStorageMutable : IPuzzleMinigameAssetsStorage
    {
        void SetRewardAssetUrl(PuzzleGameRewardType type, string assetUrl);
    }
}
