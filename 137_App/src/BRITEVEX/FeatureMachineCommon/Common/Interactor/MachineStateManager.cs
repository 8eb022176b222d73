// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine, 125/AceMachine).
using System.Collections.Generic;
using System.IO;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Common.Storage;

namespace BRITEVEX.FeatureMachineCommon.Common.Interactor
{
    /// <summary>
    /// Writes a game state into the mutable state storage, for both the common and the AceMachine
    /// interfaces; the three-argument overload first stores the loaded assets.
    /// </summary>
    public class MachineStateManager : IMachineStateManager, BRITEVEX.AceMachine.Common.Interactor.IAceMachineStateManager
    {
        private readonly IGameStateStorageMutable _stateStorage;
        private readonly IDynamicAssetsStorageMutator _assetsMutator;

        public MachineStateManager(IGameStateStorageMutable stateStorage, IDynamicAssetsStorageMutator assetsMutator)
        {
            _stateStorage = stateStorage;
            _assetsMutator = assetsMutator;
        }

        public void UpdateState(GameStateModel state, Dictionary<string, Stream> assets, string[] reelIconNames)
        {
            // Assets are stored before the state changes; the reel icon names decide which assets
            // become reel icons and which go to the extra assets.
            _assetsMutator.UpdateStorage(assets, reelIconNames);
            UpdateState(state);
        }

        public void UpdateState(GameStateModel state)
        {
            // The machine state is written before the user state, each from its part of the model.
            _stateStorage.UpdateMachineState(state.Machine);
            _stateStorage.UpdateUserState(state.User);
        }
    }
}
