// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine, 125/AceMachine).
using System;
using System.Threading;
using XLog;
using BRITEVEX.FeatureMachineCommon.Common.Interactor;
using BRITEVEX.FeatureMachineCommon.Common.Service.Services;

namespace BRITEVEX.FeatureMachineCommon.ErrorHandling
{
    /// <summary>Fetches the machine's state again, so the spins and counter shown are the server's after a failed call.</summary>
    public class MachineErrorInteractor : IMachineErrorInteractor, BRITEVEX.AceMachine.ErrorHandling.IAceMachineErrorInteractor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MachineErrorInteractor));

        private readonly IMachineService _machineService;
        private readonly IMachineStateManager _stateManager;

        public MachineErrorInteractor(IMachineService machineService, IMachineStateManager stateManager)
        {
            _machineService = machineService;
            _stateManager = stateManager;
        }

        public async void RunRecoveryLogic()
        {
            try
            {
                _stateManager.UpdateState(await _machineService.GetState(CancellationToken.None));
            }
            catch (Exception e)
            {
                Log.Warn("The machine's state could not be fetched again: " + e.Message);
            }
        }
    }
}
