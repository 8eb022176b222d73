/*
 * Starts the forced connect flow with code identical to StandaloneConnectFlow: Connect logs, then
 * hands its injected IConnectService and the token to the shared IConnectFlow and returns that
 * task. Only the interface it implements and the service injected at construction set it apart,
 * for example a service that calls ForceLink.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using BRITEVEX.Authentication.Connect;
using BRITEVEX.Authentication.Connect.Flow;
using XLog;

namespace BRITEVEX.Authentication.Standalone.Connect.Flow
{
    public class StandaloneForceConnectFlow : IStandaloneForceConnectFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StandaloneForceConnectFlow));

        private readonly IConnectService _connectService;
        private readonly IConnectFlow _commonConnectFlow;

        public StandaloneForceConnectFlow(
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
