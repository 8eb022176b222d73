/*
 * Wraps the auctions backend as task-returning calls. Each method builds an RpcAddress on one of
 * two communicators made in the constructor and pairs it with a callback that produces the request
 * payload. It hands both to the request conveyor, which yields the typed DTO. Every backend call
 * gets its payload from CreateRequest, carrying the session and user ids. GetAnimation instead
 * reads a JSON file through the media-folder communicator, with a random field and WithNoCache.
 * Every GET call passes true to RequestExecutionParams and every POST call passes false.
 */
namespace BRITEVEX.Auctions.Api
{
    using System.Threading.Tasks;
    using Dto;
    using Dto.Animation;

    public class AuctionsApi : IAuctionsApi
    {
        /// <summary>
        /// These endpoint paths are relative; the RpcAddress resolves them against
        /// _auctionsServerCommunicator, not _cdn.
        /// </summary>
        public const string InfoEndpoint = "info";
        public const string CollectedItemsEndpoint = "items/collected";
        public const string AlternativeItemEndpoint = "items/alternative";
        public const string GameInfoEndpoint = "game/info";
        public const string GamePlayEndpoint = "game/play";
        public const string GameFinishEndpoint = "game/finish";
        public const string AcceptOfferEndpoint = "game/offer/accept";
        /// <summary>
        /// Format template whose {0} is the flow id: flowId 3 gives
        /// "auctions/flows/animation_3.json", read through _cdn.
        /// </summary>
        public const string AnimationFileUrl = "auctions/flows/animation_{0}.json";

        private readonly ApiCommunication.API.Infra.Conveyor.IRequestConveyor _requestConveyor;
        private readonly BRITEVEX.Contracts.Session.IGameSession _gameSession;
        private readonly SF.Common.Utils.IRandomProvider _randomProvider;
        private readonly ApiCommunication.API.Infra.Communicators.IServerCommunicator _auctionsServerCommunicator;
        private readonly ApiCommunication.API.Infra.Communicators.IServerCommunicator _cdn;

        /// <summary>
        /// Both communicators are built with ServerCommunicatorType.CDN and differ only in the
        /// configuration key that supplies their base path.
        /// </summary>
        public AuctionsApi(BRITEVEX.Contracts.Api.IServerCommunicatorBuilder communicatorBuilder, ApiCommunication.API.Infra.Conveyor.IRequestConveyor requestConveyor, BRITEVEX.Contracts.Session.IGameSession gameSession, SF.Common.Utils.IRandomProvider randomProvider)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            _randomProvider = randomProvider;
            _auctionsServerCommunicator = communicatorBuilder.Build("stage_data:auctions_service_path", BRITEVEX.Contracts.Api.ServerCommunicatorType.CDN);
            _cdn = communicatorBuilder.Build("stage_data:media_folder_path", BRITEVEX.Contracts.Api.ServerCommunicatorType.CDN);
        }

        public Task<AuctionsInfoDto> GetInfo()
        {
            var requestCallback = CreateRequest();
            // The payload is passed as a callback, not as a built object, so the conveyor decides
            // when the ids are read.
            var request = new ApiCommunication.Network.RpcAddress(_auctionsServerCommunicator, InfoEndpoint, Core.Http.RequestPlacement.Body, Core.Http.HttpMethod.Get);

            return _requestConveyor.MakeRequest<AuctionsInfoDto>(request, requestCallback, new ApiCommunication.API.Infra.Conveyor.RequestExecutionParams(true));
        }

        public Task<AuctionsItemsDto> GetCollectedItems()
        {
            var requestCallback = CreateRequest();
            var request = new ApiCommunication.Network.RpcAddress(_auctionsServerCommunicator, CollectedItemsEndpoint, Core.Http.RequestPlacement.Body, Core.Http.HttpMethod.Get);

            return _requestConveyor.MakeRequest<AuctionsItemsDto>(request, requestCallback, new ApiCommunication.API.Infra.Conveyor.RequestExecutionParams(true));
        }

        public Task<AuctionsInfoDto> GetAlternativeItem()
        {
            var requestCallback = CreateRequest();
            // This POST returns AuctionsInfoDto, the same shape as GetInfo, FinishAuction and
            // AcceptOffer, so the caller gets a full info snapshot back.
            var request = new ApiCommunication.Network.RpcAddress(_auctionsServerCommunicator, AlternativeItemEndpoint, Core.Http.RequestPlacement.Body, Core.Http.HttpMethod.Post);

            return _requestConveyor.MakeRequest<AuctionsInfoDto>(request, requestCallback, new ApiCommunication.API.Infra.Conveyor.RequestExecutionParams(false));
        }

        public Task<AuctionsGameInfoDto> GetGameInfo()
        {
            var requestCallback = CreateRequest();
            var request = new ApiCommunication.Network.RpcAddress(_auctionsServerCommunicator, GameInfoEndpoint, Core.Http.RequestPlacement.Body, Core.Http.HttpMethod.Get);

            return _requestConveyor.MakeRequest<AuctionsGameInfoDto>(request, requestCallback, new ApiCommunication.API.Infra.Conveyor.RequestExecutionParams(true));
        }

        public Task<AuctionsGamePlayDto> PlayAuction()
        {
            var requestCallback = CreateRequest();
            var request = new ApiCommunication.Network.RpcAddress(_auctionsServerCommunicator, GamePlayEndpoint, Core.Http.RequestPlacement.Body, Core.Http.HttpMethod.Post);

            // Only this call returns AuctionsGamePlayDto; the finish and accept calls that follow
            // it return info DTOs.
            return _requestConveyor.MakeRequest<AuctionsGamePlayDto>(request, requestCallback, new ApiCommunication.API.Infra.Conveyor.RequestExecutionParams(false));
        }

        public Task<AuctionsInfoDto> FinishAuction()
        {
            var requestCallback = CreateRequest();
            var request = new ApiCommunication.Network.RpcAddress(_auctionsServerCommunicator, GameFinishEndpoint, Core.Http.RequestPlacement.Body, Core.Http.HttpMethod.Post);

            return _requestConveyor.MakeRequest<AuctionsInfoDto>(request, requestCallback, new ApiCommunication.API.Infra.Conveyor.RequestExecutionParams(false));
        }

        public Task<AuctionsInfoDto> AcceptOffer()
        {
            var requestCallback = CreateRequest();
            var request = new ApiCommunication.Network.RpcAddress(_auctionsServerCommunicator, AcceptOfferEndpoint, Core.Http.RequestPlacement.Body, Core.Http.HttpMethod.Post);

            return _requestConveyor.MakeRequest<AuctionsInfoDto>(request, requestCallback, new ApiCommunication.API.Infra.Conveyor.RequestExecutionParams(false));
        }

        public Task<AuctionsAnimationConfigDto> GetAnimation(int flowId)
        {
            var request = new ApiCommunication.Network.RpcAddress(_cdn, string.Format(AnimationFileUrl, flowId), Core.Http.RequestPlacement.Body, Core.Http.HttpMethod.Get).WithNoCache();
            // Sends no session or user id; the single "rnd" field gets a new random value each
            // time the callback runs.
            var requestCallback = new System.Func<object>(() => new SF.Common.Dal.Model.UniformRequest.UniformRequest().WithField("rnd", _randomProvider.GetInt(0, int.MaxValue)));

            return _requestConveyor.MakeRequest<AuctionsAnimationConfigDto>(request, requestCallback, new ApiCommunication.API.Infra.Conveyor.RequestExecutionParams(true));
        }

        /// <summary>
        /// The lambda reads SessionId and UserId from _gameSession each time it is invoked, not
        /// when CreateRequest is called, so a changed session is picked up by later invocations.
        /// </summary>
        private System.Func<object> CreateRequest()
        {
            return new System.Func<object>(() => new SF.Common.Dal.Model.UniformRequest.UniformRequest()
                                                .WithSessionIdCamelCase(_gameSession.SessionId)
                                                .WithUserIdCamelCase(_gameSession.UserId)
                                          );
        }
    }
}
