/*
 * Starts the Mail.ru connect by handing the injected IConnectService to the shared IConnectFlow.
 * The Mail.ru module supplies MailruConnectService here as a named parameter, so this class itself
 * only logs and forwards the token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Authentication.Connect;
using BRITEVEX.Authentication.Connect.Flow;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.Authentication.Mailru.Connect.Flow
{
    /// <summary>The shared connect flow run with the Mail.ru connect service.</summary>
    public class MailruConnectFlow : IMailruConnectFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MailruConnectFlow));

        private readonly IConnectService _connectService;
        private readonly IConnectFlow _commonConnectFlow;

        public MailruConnectFlow(IConnectService connectService, IConnectFlow commonConnectFlow)
        {
            _connectService = connectService;
            _commonConnectFlow = commonConnectFlow;
        }

        public Task Connect(CancellationToken token = default(CancellationToken))
        {
            Log.Debug(LogCategory.Application | LogCategory.Social, "Start Mailru connect flow.");
            // Returned as is, without await: neither cancellation nor failures get handling of
            // their own at this level.
            return _commonConnectFlow.Connect(_connectService, token);
        }
    }
}
