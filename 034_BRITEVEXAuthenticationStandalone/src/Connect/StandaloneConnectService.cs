/*
 * Runs one plain connect against the server. Connect logs, awaits
 * IStandaloneConnectServiceApi.Connect, then lets the response processor turn the ApiResponse into
 * data or a typed exception. The returned data is discarded, so success shows only as the task
 * finishing without throwing.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Network;
using SF.Common.Logging;
using BRITEVEX.Authentication.Connect;
using XLog;

namespace BRITEVEX.Authentication.Standalone.Connect
{
    public class StandaloneConnectService : IConnectService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StandaloneConnectService));

        private readonly IStandaloneConnectServiceApi _connectServiceApi;
        private readonly IStandaloneConnectResponseProcessor _responseProcessor;

        public StandaloneConnectService(
            IStandaloneConnectServiceApi connectServiceApi,
            IStandaloneConnectResponseProcessor responseProcessor)
        {
            _connectServiceApi = connectServiceApi;
            _responseProcessor = responseProcessor;
        }

        public async Task Connect()
        {
            Log.Debug(LogCategory.Application | LogCategory.Social | LogCategory.Api, 
                "Start to connect Standalone user via connect service.");
            // Any failure, whether from the network call or from the processor's mapped
            // exceptions, is logged with its exception and rethrown with a bare throw, so the
            // original type and stack trace reach the calling flow.
            try
            {
                ApiResponse<Model.Dto.ConnectResponse> response = await _connectServiceApi.Connect();
                _responseProcessor.ProcessResponse(response);
            }
            catch (Exception ex)
            {
                Log.Error(LogCategory.Application | LogCategory.Social | LogCategory.Api,
                    "Failed to connect Standlalone user via connect service.", ex);
                throw;
            }
        }
    }
}
