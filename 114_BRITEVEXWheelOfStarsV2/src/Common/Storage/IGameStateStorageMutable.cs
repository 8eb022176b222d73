/*
 * Extends the game state storage with one setter per stored value: game state, asset manifest,
 * finished flag and inner wheel win asset key.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;

namespace BRITEVEX.WheelOfStarsV2.Common.Storage
{
    internal interface IGameStateStorageMutable : IGameStateStorage
    {
        void UpdateGameState(GameStateModel state);

        void UpdateAssetManifest(AssetsManifestModel assetsManifestModel);
        void UpdateGameFinished(bool finished);

        void UpdateInnerWheelWinAssetKey(string assetKey);
    }
}
