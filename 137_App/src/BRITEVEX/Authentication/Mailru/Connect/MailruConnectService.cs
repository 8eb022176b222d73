/*
 * Sends the Mail.ru connect request through the injected API and hands the reply to the response
 * processor. The processor's returned data is dropped, so the method either completes or throws.
 * Failures of the call and mapped refusals alike are logged together with the exception.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Authentication.Connect;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.Authentication.Mailru.Connect
{
    /// <summary>
    /// Runs the connect call and hands its answer to the processor, whose mapped exceptions reach the caller (logged
    /// and rethrown).
    /// </summary>
    public class MailruConnectService : IConnectService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MailruConnectService));

        private readonly IMailruConnectServiceApi _connectServiceApi;
        private readonly IMailruConnectResponseProcessor _responseProcessor;

        public MailruConnectService(IMailruConnectServiceApi connectServiceApi, IMailruConnectResponseProcessor responseProcessor)
        {
            _connectServiceApi = connectServiceApi;
            _responseProcessor = responseProcessor;
        }

        public async Task Connect()
        {
            Log.Debug(LogCategory.Application | LogCategory.Social | LogCategory.Api, "Start to connect Mailru user via connect service.");
            try
            {
                var response = await _connectServiceApi.Connect();
                // Called for its checks; the data it returns is not used.
                _responseProcessor.ProcessResponse(response);
            }
            catch (Exception exception)
            {
                Log.Error(LogCategory.Application | LogCategory.Social | LogCategory.Api, "Failed to connect Mailru user via connect service.", exception);
                // A bare throw passes the original type, such as UserIsBlockedException, and its
                // stack trace on to the caller.
                throw;
            }
        }
    }
}
