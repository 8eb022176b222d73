/*
 * Starts a connect operation by checking the cancellation token once and handing off to the given
 * connect service. The service's task is returned as is, without being awaited here.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.Authentication.Connect.Flow
{
    public class ConnectFlow : IConnectFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ConnectFlow));

        public Task Connect(IConnectService connectService, CancellationToken token = default)
        {
            token.ThrowIfCancellationRequested();

            Log.Debug(LogCategory.Application | LogCategory.Social, $"Start connect flow.");
            return connectService.Connect();
        }
    }
}
