/*
 * Starts the standalone connect flow: Connect writes a debug entry, then passes its injected
 * IConnectService and the caller's cancellation token to the shared IConnectFlow and returns that
 * task unchanged. Sequencing, error handling and cancellation therefore live in the shared flow.
 * The service instance given at construction decides which server call actually runs.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using BRITEVEX.Authentication.Connect;
using BRITEVEX.Authentication.Connect.Flow;
using XLog;

namespace BRITEVEX.Authentication.Standalone.Connect.Flow
{
    public class StandaloneConnectFlow : IStandaloneConnectFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StandaloneConnectFlow));

        private readonly IConnectService _connectService;
        private readonly IConnectFlow _commonConnectFlow;

        public StandaloneConnectFlow(
            IConnectService connectService,
            IConnectFlow commonConnectFlow)
        {
            _connectService = connectService;
            _commonConnectFlow = commonConnectFlow;
        }

        public Task Connect(CancellationToken token = default)
        {
            Log.Debug(LogCategory.Application | LogCategory.Social,
                "Start Standalone connect flow.");
            return _commonConnectFlow.Connect(_connectService, token);
        }
    }
}
