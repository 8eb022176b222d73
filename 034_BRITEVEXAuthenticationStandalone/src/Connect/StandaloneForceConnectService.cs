/*
 * Runs a forced link against the server, mirroring StandaloneConnectService except that it awaits
 * ForceLink instead of Connect. It takes the same processor interface, so the injected processor's
 * status and code mapping, such as StandaloneConnectResponseProcessor's, decides whether the task
 * completes or faults.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Network;
using SF.Common.Logging;
using BRITEVEX.Authentication.Connect;
using XLog;

namespace BRITEVEX.Authentication.Standalone.Connect
{
    public class StandaloneForceConnectService : IConnectService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StandaloneForceConnectService));

        private readonly IStandaloneConnectServiceApi _connectServiceApi;
        private readonly IStandaloneConnectResponseProcessor _responseProcessor;

        public StandaloneForceConnectService(
            IStandaloneConnectServiceApi connectServiceApi,
            IStandaloneConnectResponseProcessor responseProcessor)
        {
            _connectServiceApi = connectServiceApi;
            _responseProcessor = responseProcessor;
        }

        public async Task Connect()
        {
            Log.Debug(LogCategory.Application | LogCategory.Social | LogCategory.Api, 
                "Start to force connect Standalone user via connect service.");
            try
            {
                ApiResponse<Model.Dto.ConnectResponse> response = await _connectServiceApi.ForceLink();
                _responseProcessor.ProcessResponse(response);
            }
            catch (Exception ex)
            {
                // Logging here does not swallow errors: the bare throw rethrows the caught
                // exception unchanged, keeping the exception type that callers may branch on.
                Log.Error(LogCategory.Application | LogCategory.Social | LogCategory.Api,
                    "Failed to force connect Standlalone user via connect service.", ex);
                throw;
            }
        }
    }
}
