/*
 * Finds the icon URL for a machine. It asks the Saga module first when that feature is enabled;
 * otherwise, or when Saga gives no URL, it asks the Adventures module through the command proxy.
 * Both requests carry the caller's cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using EventBus.Extensions.RemoteApi;
using BRITEVEX.Adventures.API.EventBus;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Trophies.Common.Command
{
    public class GetTrophiesMachineIconUrl : IGetTrophiesMachineIconUrl
    {
        private readonly GenericCommandProxy _commandProxy;
        private readonly IEventBusService _busService;
        private readonly IFeatureProvider _featureProvider;
        
        public GetTrophiesMachineIconUrl(GenericCommandProxy commandProxy, IEventBusService busService, IFeatureProvider featureProvider)
        {
            _commandProxy = commandProxy;
            _busService = busService;
            _featureProvider = featureProvider;
        }

        public async Task<string> Execute(int machineId, CancellationToken token)
        {
            // Saga is consulted only when the feature provider reports it enabled, and its request
            // sends the machine id as a string.
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.Saga))
            {
                var request = new Trophies.Contracts.GetSagaMachineUrlRequest {MachineId = machineId.ToString()};
                var sagaResponse = await _busService.PublishRequestSafe<Trophies.Contracts.GetSagaMachineUrlResponse>(
                    "BRITEVEX.Saga", "GetMachineUrl", request, token);
            
                // A null response or a null Url falls through to the Adventures lookup instead of
                // being returned.
                if (sagaResponse?.Url != null)
                {
                    return sagaResponse.Url;
                }
            }
            
            // Here the token travels inside the command params, because the proxy call takes no
            // token argument.
            var adventuresParams =
                new GetAdventuresMachineIconUrlCommandParams {MachineId = machineId, Token = token};

            return await _commandProxy.Execute<string, object>(
                "BRITEVEX.Adventures", "GetAdventuresMachineIconUrl", adventuresParams);
        }
    }
}
