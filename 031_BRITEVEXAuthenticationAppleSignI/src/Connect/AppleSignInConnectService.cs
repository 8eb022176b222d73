/*
 * Sends the Apple Sign In connect request and hands the response to the response processor, which
 * returns or throws depending on the status and server code. Any exception from the request or
 * from processing is logged and then rethrown unchanged, so callers still see the original
 * exception type, such as ClientErrorException or UserIsBlockedException.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Authentication.AppleSignIn.Connect.Model.Dto;
using BRITEVEX.Authentication.Connect;
using SF.Common.Logging;

namespace BRITEVEX.Authentication.AppleSignIn.Connect
{
    public class AppleSignInConnectService : IConnectService
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(typeof(AppleSignInConnectService).Name);

        private readonly IAppleSignInConnectServiceApi _connectServiceApi;
        private readonly IAppleSignInConnectResponseProcessor _responseProcessor;

        public AppleSignInConnectService(IAppleSignInConnectServiceApi connectServiceApi, IAppleSignInConnectResponseProcessor responseProcessor)
        {
            _connectServiceApi = connectServiceApi;
            _responseProcessor = responseProcessor;
        }

        public async Task Connect()
        {
            Log.Debug(LogCategory.Application | LogCategory.Social | LogCategory.Api, "Start to connect Apple Sign In user via connect service.");
            try
            {
                var response = await _connectServiceApi.Connect();
                // The processed ConnectResponse is discarded, so finishing without an exception is
                // the only success signal to the caller.
                _responseProcessor.ProcessResponse(response);
            }
            catch(Exception ex)
            {
                Log.Error(LogCategory.Application | LogCategory.Social | LogCategory.Api, "Failed to connect Apple Sign In user via connect service.", ex);
                // A bare throw keeps the original exception and its stack trace after logging.
                throw;
            }
        }
    }
}
