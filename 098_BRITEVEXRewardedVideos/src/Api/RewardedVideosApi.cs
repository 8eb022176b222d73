/*
 * Implements the rewarded-videos server calls. It builds three RPC addresses on one communicator,
 * whose service path comes from a config key, and sends each request through the request conveyor.
 * Placement and view-video requests carry the session's user and session ids as form-encoded
 * fields. The personalized-ads update sends only its three flags, serialized as JSON. Each request
 * body is built inside a lambda, so the session values are read when that lambda runs, not when
 * the method is called.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using SF.Common.Dal.Model;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.RewardedVideos.Api.Dto;

namespace BRITEVEX.RewardedVideos.Api
{
    public class RewardedVideosApi : IRewardedVideosApi
    {
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly RpcAddress _getPlacementsRpc;
        private readonly RpcAddress _viewVideoRpc;
        private readonly RpcAddress _personalizedAdsUpdateRpc;

        public RewardedVideosApi(IGameSession gameSession, IRequestConveyor requestConveyor,
            IServerCommunicatorBuilder communicatorBuilder)
        {
            const string rewardedVideosServicePathConfigKey = "stage_data:rewarded_videos_service_path";
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;

            // The communicator is built from a config key rather than a fixed address, so all
            // three endpoints share whatever base path that key holds.
            var communicator = communicatorBuilder.Build(rewardedVideosServicePathConfigKey);

            _getPlacementsRpc = new RpcAddress(communicator, "placements",
                RequestPlacement.RequestBody,
                HttpMethod.Get);

            _viewVideoRpc = new RpcAddress(communicator, "viewVideo",
                RequestPlacement.RequestBody,
                HttpMethod.Post);

            // Unlike the other two RPCs, this one places its parameters in the URL rather than the
            // body.
            _personalizedAdsUpdateRpc = new RpcAddress(communicator, "personalizedAds",
                RequestPlacement.RequestUrl,
                HttpMethod.Post);
        }

        public Task<AdPlacementsResponseDto> GetPlacements()
        {
            // Sent as a GET with the form-encoded content type; the request carries only the user
            // and session ids.
            return _requestConveyor.MakeRequest<AdPlacementsResponseDto>(_getPlacementsRpc, () => new UniformRequest()
                    .WithUserIdUnderscore(_gameSession.UserId)
                    .WithSessionIdUnderscore(_gameSession.SessionId),
                new RequestExecutionParams(false), null, "application/x-www-form-urlencoded");
        }

        public Task PersonalizedAdsUpdate(bool isEnabled, bool isPopupShown, bool isPolicyAccepted)
        {
            // The response is typed as ViewVideoResponseDto, but the method returns a plain Task,
            // so callers learn only whether the call completed or failed.
            return _requestConveyor.MakeRequest<ViewVideoResponseDto>(_personalizedAdsUpdateRpc, () => new UniformRequest()
                    .WithField("personalizedAds", isEnabled)
                    .WithField("personalizedAdsPopupShown", isPopupShown)
                    .WithField("personalizedAdsPolicyAccepted", isPolicyAccepted),
                new RequestExecutionParams(false), JsonConvert.SerializeObject, "application/json");
        }

        public Task<ViewVideoResponseDto> ViewVideo(string placement)
        {
            // Same session fields as GetPlacements, plus placementType naming the placement to be
            // viewed.
            return _requestConveyor.MakeRequest<ViewVideoResponseDto>(_viewVideoRpc, () => new UniformRequest()
                    .WithUserIdUnderscore(_gameSession.UserId)
                    .WithSessionIdUnderscore(_gameSession.SessionId)
                    .WithField("placementType", placement),
                new RequestExecutionParams(false), null, "application/x-www-form-urlencoded");
        }
    }
}
