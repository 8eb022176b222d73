/*
 * Write-side adapter over two storages. The game-state methods pass the model, manifest or
 * finished flag straight to IGameStateStorageMutable, and the wheel methods write to
 * IWheelStorageMutable. UpdateWheels replaces the whole wheel list. UpdateWheel copies the current
 * list, drops the first wheel with the same Id, appends the new one and writes the list back.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Storage;

namespace BRITEVEX.WheelOfStarsV2.Common.Interactor
{
    internal class GameStateStorageMutator : IGameStateStorageMutator, IWheelStorageMutator
    {
        private readonly IGameStateStorageMutable _gameStateStorage;
        private readonly IWheelStorageMutable _wheelStorageMutable;

        public GameStateStorageMutator(IGameStateStorageMutable gameStateStorage, IWheelStorageMutable wheelStorageMutable)
        {
            _gameStateStorage = gameStateStorage;
            _wheelStorageMutable = wheelStorageMutable;
        }

        public void UpdateGameStateStorage(GameStateModel model)
        {
            _gameStateStorage.UpdateGameState(model);
        }

        public void UpdateAssetsManifest(AssetsManifestModel assetsManifestModel)
        {
            _gameStateStorage.UpdateAssetManifest(assetsManifestModel);
        }

        public void UpdateGameFinished(bool finished)
        {
            _gameStateStorage.UpdateGameFinished(finished);
        }

        public void UpdateWheels(IList<WheelModel> wheels)
        {
            _wheelStorageMutable.UpdateWheels(wheels);
        }

        public void UpdateWheel(WheelModel newWheel)
        {
            // The copy is made so the stored sequence is not changed in place; the whole edited
            // list is written back at the end.
            var wheels = _wheelStorageMutable.Wheels.ToList();

            var oldWheel = wheels.FirstOrDefault(x => x.Id == newWheel.Id);

            if (oldWheel != null)
            {
                wheels.Remove(oldWheel);
            }

            // The new wheel always goes to the end, so replacing wheel 2 in [1, 2, 3] gives [1, 3,
            // 2]. Only the first wheel with that Id is removed, so any later duplicates stay.
            wheels.Add(newWheel);

            _wheelStorageMutable.UpdateWheels(wheels);
        }
    }
}
