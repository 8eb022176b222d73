/*
 * Sends the Facebook connect request through the injected API and passes the reply to the response
 * processor, whose returned data is dropped, so the method either completes or throws. Any
 * failure, whether from the call itself or a refusal the processor maps to an exception, is logged
 * together with the exception and then rethrown.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Authentication.Connect;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.Authentication.Facebook.Connect
{
    /// <summary>
    /// Links the signed-in account to the player's Facebook account: one connect call, whose reply the processor
    /// reads; a refusal comes back as its mapped exception.
    /// </summary>
    public class FacebookConnectService : IConnectService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(FacebookConnectService));

        private readonly IFacebookConnectServiceApi _connectServiceApi;
        private readonly IFacebookConnectResponseProcessor _responseProcessor;

        public FacebookConnectService(IFacebookConnectServiceApi connectServiceApi, IFacebookConnectResponseProcessor responseProcessor)
        {
            _connectServiceApi = connectServiceApi;
            _responseProcessor = responseProcessor;
        }

        public async Task Connect()
        {
            Log.Debug(LogCategory.Application | LogCategory.Social | LogCategory.Api, "Start to connect Facebook user via connect service.");
            try
            {
                // Awaited before processing, so the processor only ever sees a finished reply.
                var response = await _connectServiceApi.Connect();
                _responseProcessor.ProcessResponse(response);
            }
            catch (Exception exception)
            {
                Log.Error(LogCategory.Application | LogCategory.Social | LogCategory.Api, "Failed to connect Facebook user via connect service.", exception);
                // A bare throw keeps the original exception and its stack trace, so callers can
                // still branch on the mapped type, such as ReachedConnectLimitException.
                throw;
            }
        }
    }
}
