/*
 * Keeps the game's shared state: the game state model, the asset manifest, the finished flag and
 * the inner-wheel win asset key. Readers get these as properties, and each value is set only by
 * its own Update method. Each Update simply overwrites its one value, with no checks and no link
 * to the others. Until its Update runs, each property keeps its default: null, or false for the
 * flag.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;

namespace BRITEVEX.WheelOfStarsV2.Common.Storage {
    internal class GameStateStorage : IGameStateStorage, IGameStateStorageMutable {
        public GameStateModel GameState { get; private set; }
        public AssetsManifestModel AssetsManifestModel { get; private set; }
        public bool GameFinished { get; private set; }
        public string InnerWheelWinAssetKey { get; private set; }

        public void UpdateGameState(GameStateModel state) {
            GameState = state;
        }

        public void UpdateAssetManifest(AssetsManifestModel assetsManifestModel) {
            AssetsManifestModel = assetsManifestModel;
        }

        public void UpdateGameFinished(bool finished) {
            GameFinished = finished;
        }

        public void UpdateInnerWheelWinAssetKey(string assetKey) {
            InnerWheelWinAssetKey = assetKey;
        }
    }
}
