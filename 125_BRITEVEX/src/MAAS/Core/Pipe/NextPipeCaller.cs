/*
 * Runs one pipe step. It picks the first params provider whose ComparePipe accepts the step's path
 * and sends that provider's request through IMaasGameApi. It then queues the whole reply in
 * MaasResponseHolder and returns the reply's "route" object as the next step.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using JsonParser.Implementation;
using BRITEVEX.MAAS.Core.Networking.API;
using BRITEVEX.MAAS.Core.Networking.Provider;

namespace BRITEVEX.MAAS.Core.Pipe
{
    public class NextPipeCaller
    {
        private readonly IMaasGameApi _maasGameApi;
        private readonly MaasResponseHolder _responseHolder;
        private readonly IEnumerable<IRequestParamsProvider> _providers;

        public NextPipeCaller(IMaasGameApi maasGameApi, MaasResponseHolder responseHolder,
            IEnumerable<IRequestParamsProvider> providers)
        {
            _maasGameApi = maasGameApi;
            _responseHolder = responseHolder;
            _providers = providers;
        }

        public async Task<NextPipe> Call(NextPipe nextPipe)
        {
            // First throws InvalidOperationException if no provider matches; when several match,
            // enumeration order decides.
            var provider = _providers.First(provider => provider.ComparePipe(nextPipe.Next));
            
            var result = (JsonObject) JsonObject.FromObject(await _maasGameApi.NextPipe<object>(nextPipe, provider.Get()).ConfigureAwait(false));
            _responseHolder.Response.Enqueue(result);
            // The reply must contain "route". PipeRoutingService reads only its Next and looks the
            // full step up again in config.
            return result["route"].ToObject<NextPipe>();
        }
    }
}
