/*
 * Write access for game state: replaces the game state model, the assets manifest and the finished
 * flag.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;

namespace BRITEVEX.WheelOfStarsV2.Common.Interactor
{
    internal interface IGameStateStorageMutator
    {
        void UpdateGameStateStorage(GameStateModel model);
        void UpdateAssetsManifest(AssetsManifestModel assetsManifestModel);
        void UpdateGameFinished(bool finished);
    }
}
