using BRITEVEX.PuzzleCardGame.Game.Common.Model;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Storage;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor
{
    /// <summary>
    /// A reward type's image, as the game's loading stored it (PuzzleMinigameAssetsLoader).
    /// </summary>
    public class PuzzleMinigameAssetsProvider : IPuzzleMinigameAssetsProvider
    {
        private readonly IPuzzleMinigameAssetsStorage _storage;

        public PuzzleMinigameAssetsProvider(IPuzzleMinigameAssetsStorage storage)
        {
            _storage = storage;
        }

        public string GetRewardAssetUrl(PuzzleGameRewardType type) => _storage.GetRewardAssetUrl(type);
    }
}
