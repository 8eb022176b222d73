/*
 * Sends watermark confirmations to a separate server. The constructor builds one communicator from
 * a configuration key and server type and reuses it for every call. ConfirmWatermarks puts both
 * GUIDs into the method path and POSTs a form-encoded body taken from an empty UniformRequest,
 * expecting no data in the reply.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;

namespace BRITEVEX.SlotoHeroes.API
{
    public class SlotoHeroesApi : ISlotoHeroesApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IServerCommunicator _serverCommunicator;

        public SlotoHeroesApi(IRequestConveyor requestConveyor, IServerCommunicatorBuilder communicatorBuilder)
        {
            _requestConveyor = requestConveyor;
            _serverCommunicator = communicatorBuilder.Build("stage_data:slotoheroes_service_path", ServerCommunicatorType.SlotoHeroesServer);
        }

        public async Task ConfirmWatermarks(string confirmWatermarkGuid, string clientSpinGuid)
        {
            // For example, GUIDs "a" and "b" produce the path watermarks/confirm/a/b;
            // WithExpectNullData marks the response as having no payload.
            var rpcAddress = new RpcAddress(
                serverCommunicator: _serverCommunicator,
                MethodPath: $"watermarks/confirm/{confirmWatermarkGuid}/{clientSpinGuid}",
                placement: RequestPlacement.Post,
                httpMethod: HttpMethod.Post).WithExpectNullData();

            // The Request delegate supplies the body fields, and the content type makes the server
            // read them as a URL-encoded form.
            await _requestConveyor.MakeRequest<object>(rpcAddress, Request, new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");
        }

        private object Request() => new UniformRequest().Fields;
    }
}
