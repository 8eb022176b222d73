/*
 * Starts a Vkontakte account link by handing the Vkontakte connect service to the shared connect
 * flow. The module supplies the named Vkontakte IConnectService, so this class adds only the log
 * line and the choice of service.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Authentication.Connect;
using BRITEVEX.Authentication.Connect.Flow;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.Authentication.Vkontakte.Connect.Flow
{
    /// <summary>The shared connect flow run with the Vkontakte connect service.</summary>
    public class VkontakteConnectFlow : IVkontakteConnectFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(VkontakteConnectFlow));

        private readonly IConnectService _connectService;
        private readonly IConnectFlow _commonConnectFlow;

        public VkontakteConnectFlow(IConnectService connectService, IConnectFlow commonConnectFlow)
        {
            _connectService = connectService;
            _commonConnectFlow = commonConnectFlow;
        }

        /// <summary>
        /// Not async: the shared flow's task is returned as is, so its completion, faults and
        /// cancellation reach the caller directly, and token is passed through unchanged.
        /// </summary>
        public Task Connect(CancellationToken token = default(CancellationToken))
        {
            Log.Debug(LogCategory.Application | LogCategory.Social, "Start Vkontakte connect flow.");
            return _commonConnectFlow.Connect(_connectService, token);
        }
    }
}
