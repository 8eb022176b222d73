/*
 * Wraps the Baccarat service's HTTP endpoints for listing games, reading a game's state, starting,
 * ignoring and playing a round. Each method builds an RpcAddress relative to one shared
 * communicator, supplies a body factory and hands both to the request conveyor, which returns the
 * deserialized DTO task.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Baccarat.Dto;
using BRITEVEX.Contracts.Api;
using HttpMethod = Core.Http.HttpMethod;

namespace BRITEVEX.Baccarat.API
{
    public class BaccaratApi : IBaccaratApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IServerCommunicator _serverCommunicator;

        public BaccaratApi(IRequestConveyor requestConveyor, IServerCommunicatorBuilder builder)
        {
            _requestConveyor = requestConveyor;
            // The communicator is built once, from the "stage_data:baccarat_service_path" key with
            // the UGS type, and every endpoint path below is relative to it.
            _serverCommunicator = builder.Build("stage_data:baccarat_service_path", ServerCommunicatorType.UGS);
        }

        /// <inheritdoc cref="IBaccaratApi.GetGameGuids(string)" />
        public Task<string[]> GetGameGuids(string featureId)
        {
            // The featureId goes into the path text as a query string, and only this call passes
            // QueryString placement; the others use the default placement.
            var address = new RpcAddress(_serverCommunicator, $"games?featureId={featureId}",
                RequestPlacement.QueryString);
            // The body is passed as a factory, not a value; each invocation creates a new
            // UniformRequest and hands over its Fields.
            Func<object> requestMessageBody = () => new UniformRequest().Fields;
            return _requestConveyor.MakeRequest<string[]>(address, requestMessageBody,
                new RequestExecutionParams(true));
        }

        /// <inheritdoc cref="IBaccaratApi.GetGameInfo(string)" />
        public Task<GameInfoDto> GetGameInfo(string guid)
        {
            var address = new RpcAddress(_serverCommunicator, $"games/guid/{guid}");
            Func<object> requestMessageBody = () => new UniformRequest().Fields;
            return _requestConveyor.MakeRequest<GameInfoDto>(address, requestMessageBody,
                new RequestExecutionParams(true));
        }

        /// <inheritdoc cref="IBaccaratApi.Start(string)" />
        public Task<GameInfoDto> Start(string guid)
        {
            var address = new RpcAddress(_serverCommunicator, $"games/guid/{guid}/start");
            Func<object> requestMessageBody = () => new UniformRequest().Fields;
            return _requestConveyor.MakeRequest<GameInfoDto>(address, requestMessageBody,
                new RequestExecutionParams(true));
        }

        /// <inheritdoc cref="IBaccaratApi.Ignore(string)" />
        public Task<GameInfoDto> Ignore(string guid)
        {
            var address = new RpcAddress(_serverCommunicator, $"games/guid/{guid}/ignore");
            Func<object> requestMessageBody = () => new UniformRequest().Fields;
            return _requestConveyor.MakeRequest<GameInfoDto>(address, requestMessageBody,
                new RequestExecutionParams(true));
        }

        /// <inheritdoc cref="IBaccaratApi.Play(string,string[],int)" />
        public Task<GameRoundDto> Play(string guid, string[] bets, int round)
        {
            // Play is the only call that sets the HTTP method explicitly, here POST.
            var address = new RpcAddress(_serverCommunicator, $"games/guid/{guid}/play", default(RequestPlacement), HttpMethod.Post);
            // The lambda captures the bets array by reference, so its contents are read whenever
            // the conveyor invokes the factory.
            Func<object> requestMessageBody = () => new GameRoundRequestDto {bets = bets, round = round};
            // Only Play supplies a serializer and content type, so its DTO is sent as JSON.
            return _requestConveyor.MakeRequest<GameRoundDto>(address, requestMessageBody,
                new RequestExecutionParams(true),
                JsonConvert.SerializeObject, "application/json");
        }
    }
}
