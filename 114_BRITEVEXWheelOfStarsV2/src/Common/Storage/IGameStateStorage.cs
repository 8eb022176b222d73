/*
 * Read access to the game state, the assets manifest, the finished flag and the inner wheel win
 * asset key.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;

namespace BRITEVEX.WheelOfStarsV2.Common.Storage
{
    internal interface IGameStateStorage
    {
        GameStateModel GameState { get; }
        AssetsManifestModel AssetsManifestModel { get; }
        bool GameFinished { get; }
        string InnerWheelWinAssetKey { get; }
    }
}
