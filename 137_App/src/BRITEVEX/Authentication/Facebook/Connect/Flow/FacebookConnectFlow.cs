/*
 * Starts the Facebook connect by handing the injected IConnectService to the shared IConnectFlow,
 * which does the work. This class only logs and passes the cancellation token through; a caller
 * may omit the token and get the default one.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Authentication.Connect;
using BRITEVEX.Authentication.Connect.Flow;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.Authentication.Facebook.Connect.Flow
{
    /// <summary>Runs the shared connect flow with the Facebook connect service.</summary>
    public class FacebookConnectFlow : IFacebookConnectFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(FacebookConnectFlow));

        private readonly IConnectService _connectService;
        private readonly IConnectFlow _commonConnectFlow;

        public FacebookConnectFlow(IConnectService connectService, IConnectFlow commonConnectFlow)
        {
            _connectService = connectService;
            _commonConnectFlow = commonConnectFlow;
        }

        public Task Connect(CancellationToken token = default)
        {
            Log.Debug(LogCategory.Application | LogCategory.Social, "Start Facebook connect flow.");
            // Returned without await, so this method adds no handling of cancellation or failure
            // of its own.
            return _commonConnectFlow.Connect(_connectService, token);
        }
    }
}
