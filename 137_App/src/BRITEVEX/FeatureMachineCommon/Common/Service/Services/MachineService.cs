// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine, 125/AceMachine).
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Common.Model.ModelBuilders;
using BRITEVEX.FeatureMachineCommon.Common.Interactor;

namespace BRITEVEX.FeatureMachineCommon.Common.Service.Services
{
    /// <summary>The machine's state and spins, as models, for the machine the config names.</summary>
    public class MachineService : IMachineService, BRITEVEX.AceMachine.Common.Service.Services.IAceMachineService
    {
        /// <summary>
        /// Both API calls pass the config's machine id, so one service instance serves a single
        /// machine.
        /// </summary>
        private readonly IMachineApi _api;
        private readonly IMachineConfig _config;
        private readonly IGameStateModelBuilder _stateModelBuilder;
        private readonly ISpinResultModelBuilder _spinResultModelBuilder;

        public MachineService(IMachineApi api, IMachineConfig config, IGameStateModelBuilder stateModelBuilder,
            ISpinResultModelBuilder spinResultModelBuilder)
        {
            _api = api;
            _config = config;
            _stateModelBuilder = stateModelBuilder;
            _spinResultModelBuilder = spinResultModelBuilder;
        }

        /// <summary>
        /// The request is not given the token, so a cancellation during it does not stop it. The
        /// token is checked only after the reply arrives, throwing OperationCanceledException and
        /// discarding the reply before it is built into a game state model.
        /// </summary>
        public async Task<GameStateModel> GetState(CancellationToken ct)
        {
            var state = await _api.ExecuteGetStateRequest(_config.MachineId);
            ct.ThrowIfCancellationRequested();
            return _stateModelBuilder.Build(state);
        }

        /// <summary>
        /// The spin is posted before the token is checked, so the spin is made on the server even
        /// when the token is cancelled before or during the call; only the built result is lost. A
        /// non-null reply is needed, as the spin result builder reads its fields directly.
        /// </summary>
        public async Task<SpinResultModel> Spin(CancellationToken ct)
        {
            var result = await _api.ExecutePostSpinRequest(_config.MachineId);
            ct.ThrowIfCancellationRequested();
            return _spinResultModelBuilder.Build(result);
        }
    }
}
