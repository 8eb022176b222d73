/*
 * Client for the wheel service. The constructor builds one server communicator from a
 * configuration key, plus a fixed RPC address for each endpoint. Each async method sends one
 * request through the request conveyor and returns the parsed DTO. Most requests are uniform
 * request field sets that carry the session id and user id from the game session, plus a
 * collection id where the endpoint needs one. Spin instead posts the caller's request object as
 * JSON to an address it builds on each call. Every call is wrapped in two execution strategies
 * that turn recoverable failures and ApiResponseException into the type's default, so in those
 * cases the caller gets null instead of an exception.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.API.Infra.Queries;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Core.Http;
using Core.Utils;
using Newtonsoft.Json;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Model;
using SF.Common.Utils;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto.Request;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto.Spin;

namespace BRITEVEX.WheelOfStarsV2.Common.Service
{
    public class WOSApi : IWOSApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;
        private readonly IExecutionStrategies _executionStrategies;

        private readonly RpcAddress _previewRpc;
        private readonly RpcAddress _cooldownRpc;
        private readonly RpcAddress _collectRpc;
        private readonly RpcAddress _recoveryRpc;
        private readonly RpcAddress _recoveryStateRpc;
        private readonly IServerCommunicator _serverCommunicator;


        public WOSApi(IServerCommunicatorBuilder communicatorBuilder, IRequestConveyor requestConveyor,
            IGameSession gameSession, IExecutionStrategies executionStrategies)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            _executionStrategies = executionStrategies;

            // The communicator is built once from a configuration key; every RPC address uses it,
            // including the one Spin builds on each call.
            _serverCommunicator =
                communicatorBuilder.Build("stage_data:wheel_of_stars_service_path",
                    ServerCommunicatorType.Service);
            // All fixed endpoints use body placement. Preview, cooldown, the recovery list and
            // state are GETs, and collect is the only fixed POST.
            _previewRpc = new RpcAddress(_serverCommunicator, "preview", RequestPlacement.Body, HttpMethod.Get);
            _cooldownRpc = new RpcAddress(_serverCommunicator, "cooldown", RequestPlacement.Body, HttpMethod.Get);
            _collectRpc = new RpcAddress(_serverCommunicator, "collect", RequestPlacement.Body, HttpMethod.Post);
            _recoveryRpc = new RpcAddress(_serverCommunicator, "collectionGames", RequestPlacement.Body,
                HttpMethod.Get);
            _recoveryStateRpc = new RpcAddress(_serverCommunicator, "state", RequestPlacement.Body, HttpMethod.Get);
        }

        public async Task<CooldownDto> GetCooldown(int collectionId)
        {
            // A local function, so the field set is built only when the conveyor invokes it,
            // reading the session's SessionId and UserId at that point.
            object Request() => new UniformRequest()
                .WithSessionIdUnderscore(_gameSession.SessionId)
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithField("collectionId", collectionId)
                .Fields;

            // The first With wraps the request so a recoverable exception yields
            // default(CooldownDto), and the second wraps that result so an ApiResponseException
            // also yields default; callers must handle a null result.
            return await Exec.AsyncBlock(() =>
                _requestConveyor.MakeRequest<CooldownDto>(_cooldownRpc, Request,
                    new RequestExecutionParams(true))).With(
                func => _executionStrategies.ReturnOnRecoverableException(func, default(CooldownDto)))
                .With(func => _executionStrategies
                    .ReturnOnException<ApiResponseException, CooldownDto>(func, default(CooldownDto))).Build();
        }

        /// <summary>
        /// Same request shape and failure handling as GetCooldown, sent to the preview endpoint; a
        /// null result means the preview could not be fetched.
        /// </summary>
        public async Task<PreviewDto> GetPreview(int collectionId)
        {
            object Request() => new UniformRequest()
                .WithSessionIdUnderscore(_gameSession.SessionId)
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithField("collectionId", collectionId)
                .Fields;

            return await Exec.AsyncBlock(() =>
                _requestConveyor.MakeRequest<PreviewDto>(_previewRpc, Request,
                    new RequestExecutionParams(true))).With(
                func => _executionStrategies.ReturnOnRecoverableException(func, default(PreviewDto)))
                .With(func => _executionStrategies
                    .ReturnOnException<ApiResponseException, PreviewDto>(func, default(PreviewDto))).Build();
        }

        public async Task<SpinDto> Spin(int collectionId, SpinRequestDto requestDto)
        {
            // Spin serializes its body with Json.NET and sends it as application/json, while the
            // other calls pass uniform request fields.
            Func<object, string> query = JsonConvert.SerializeObject;
            // The collection id travels in the query string of an address built for this call with
            // path placement, not as a body field; the request object itself holds no session or
            // user id.
            var spinRpc = new RpcAddress(_serverCommunicator, $"spin?collectionId={collectionId}"
                , RequestPlacement.Path, HttpMethod.Post);

            // Returns the caller's DTO unchanged, so any change the caller makes to it before the
            // request runs is sent.
            object Request() => requestDto;

            // Passes false for the execution params flag, where every other call passes true.
            return await Exec.AsyncBlock(() =>
                _requestConveyor.MakeRequest<SpinDto>(spinRpc, Request,
                    new RequestExecutionParams(false), query, "application/json")).With(
                    func => _executionStrategies.ReturnOnRecoverableException(func, default(SpinDto)))
                .With(func => _executionStrategies
                    .ReturnOnException<ApiResponseException, SpinDto>(func, default(SpinDto))).Build();
        }

        public async Task<CollectDto> Collect(int collectionId)
        {
            object Request() => new UniformRequest()
                .WithSessionIdUnderscore(_gameSession.SessionId)
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithField("collectionId", collectionId)
                .Fields;

            // Collect is a POST, but it still sends uniform request fields through body placement,
            // like the GET calls.
            return await Exec.AsyncBlock(() =>
                _requestConveyor.MakeRequest<CollectDto>(_collectRpc, Request,
                    new RequestExecutionParams(true))).With(
                func => _executionStrategies.ReturnOnRecoverableException(func, default(CollectDto)))
                .With(func => _executionStrategies
                    .ReturnOnException<ApiResponseException, CollectDto>(func, default(CollectDto))).Build();
        }

        public async Task<RecoveryDataDto[]> GetGamesToRecover()
        {
            // The only request without a collection id; it sends just the session and user id.
            object Request() => new UniformRequest()
                .WithSessionIdUnderscore(_gameSession.SessionId)
                .WithUserIdUnderscore(_gameSession.UserId)
                .Fields;

            // On a handled failure this returns a null array, not an empty one, so callers must
            // check for null before iterating.
            return await Exec.AsyncBlock(() =>
                _requestConveyor.MakeRequest<RecoveryDataDto[]>(_recoveryRpc, Request,
                    new RequestExecutionParams(true))).With(
                func => _executionStrategies.ReturnOnRecoverableException(func, default(RecoveryDataDto[])))
                .With(func => _executionStrategies
                    .ReturnOnException<ApiResponseException, RecoveryDataDto[]>(func, default(RecoveryDataDto[])))
                .Build();
        }

        public async Task<SpinDto> GetState(int collectionId)
        {
            object Request() => new UniformRequest()
                .WithSessionIdUnderscore(_gameSession.SessionId)
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithField("collectionId", collectionId)
                .Fields;

            // Reads the state endpoint but reuses SpinDto as the response shape, so recovery state
            // arrives in the same form as a spin result.
            return await Exec.AsyncBlock(() =>
                _requestConveyor.MakeRequest<SpinDto>(_recoveryStateRpc, Request,
                    new RequestExecutionParams(true))).With(
                    func => _executionStrategies.ReturnOnRecoverableException(func, default(SpinDto)))
                .With(func => _executionStrategies
                    .ReturnOnException<ApiResponseException, SpinDto>(func, default(SpinDto))).Build();
        }
    }
}
