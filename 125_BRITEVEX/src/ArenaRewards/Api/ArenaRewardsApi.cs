/*
 * Sends the two arena reward requests to the server through the request conveyor and returns their
 * typed responses. Each call builds a form-encoded body from the current user id, the session id
 * and one reward field. The body is passed as a local function, so the session values are read
 * whenever the conveyor invokes it, not when the method is called. The service and the model
 * builder use the error codes declared here to record failures and to pick a collect status.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.ArenaRewards.API;
using BRITEVEX.ArenaRewards.Model.Dto;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.ArenaRewards.Api
{
    public class ArenaRewardsApi : IArenaRewardsApi
    {
        /// <summary>
        /// GET on the "active" endpoint, with request placement set to Url.
        /// </summary>
        protected static readonly RpcAddress GetActiveArenaRewardsRpc =
            new RpcAddress(ServerCommunicator.ArenaRewards, "active", Core.Http.RequestPlacement.Url, Core.Http.HttpMethod.Get);
        
        /// <summary>
        /// POST on the "collect" endpoint, also with request placement set to Url.
        /// </summary>
        protected static readonly RpcAddress CollectArenaRewardsRpc =
            new RpcAddress(ServerCommunicator.ArenaRewards, "collect", Core.Http.RequestPlacement.Url, Core.Http.HttpMethod.Post);
        
        /// <summary>
        /// AlreadyCollected is compared with server error codes, UnknownError marks a failure that
        /// has no server code, and NoError is the value reset before each call.
        /// </summary>
        public enum ErrorTypes
        {
            AlreadyCollected = 1001,
            UnknownError = -1,
            NoError = 0
        }
        
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        
        public ArenaRewardsApi(IGameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }
        
        /// <summary>
        /// The whole array goes into the body as the single "rewardIds" field; the service returns
        /// early on an empty array, so that case does not reach here through it.
        /// </summary>
        public Task<ActiveArenaRewardResponseDto[]> GetActive(params string[] rewardIds)
        {
            object BodyPreset() =>
                new UniformRequest()
                    .WithUserIdCamelCase(_gameSession.UserId)
                    .WithSessionIdCamelCase(_gameSession.SessionId)
                    .WithField("rewardIds", rewardIds)
                    .Fields;

            return _requestConveyor.MakeRequest<ActiveArenaRewardResponseDto[]>(GetActiveArenaRewardsRpc, BodyPreset, 
                new RequestExecutionParams(true), createQuery: null, contentType: "application/x-www-form-urlencoded");
        }

        public Task<CollectArenaRewardResponseDto> Collect(string rewardId)
        {
            object BodyPreset() =>
                new UniformRequest()
                    .WithUserIdCamelCase(_gameSession.UserId)
                    .WithSessionIdCamelCase(_gameSession.SessionId)
                    .WithField("rewardId", rewardId)
                    .Fields;

            return _requestConveyor.MakeRequest<CollectArenaRewardResponseDto>(CollectArenaRewardsRpc, BodyPreset, 
                new RequestExecutionParams(true), createQuery: null, contentType: "application/x-www-form-urlencoded");
        }
    }
}
