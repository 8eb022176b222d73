/*
 * Starts the Apple Sign In connect by logging, then passing the injected connect service and the
 * cancellation token to the shared connect flow. It adds no steps of its own.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Authentication.Connect;
using BRITEVEX.Authentication.Connect.Flow;
using SF.Common.Logging;

namespace BRITEVEX.Authentication.AppleSignIn.Connect.Flow
{
    public class AppleSignInConnectFlow : IAppleSignInConnectFlow, ITargetConnectFlow
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(typeof(AppleSignInConnectFlow).Name);

        private readonly IConnectService _connectService;
        private readonly IConnectFlow _commonConnectFlow;

        public AppleSignInConnectFlow(
            IConnectService connectService,
            IConnectFlow commonConnectFlow)
        {
            _connectService = connectService;
            _commonConnectFlow = commonConnectFlow;
        }

        public Task Connect(CancellationToken token = default)
        {
            Log.Debug(LogCategory.Application | LogCategory.Social, "Start Apple Sign In connect flow.");
            // The shared flow's task is returned as is, so its faults and cancellation reach the
            // caller unchanged.
            return _commonConnectFlow.Connect(_connectService, token);
        }
    }
}
