/*
 * Fetches the dash points state from a private server endpoint and returns it as a
 * DashPointsStateDto task. The constructor builds one communicator from a configuration key. Each
 * GetDashPointsState call pairs that communicator with a GET address and hands it to the request
 * conveyor, along with a factory that builds the request fields from the sub-feature and the game
 * session's ids.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core;
using Core.Attributes;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.DashPoints.API.Dto;

namespace BRITEVEX.DashPoints.API
{
    [Dependency]
    public class DashPointsApi : IDashPointsApi
    {
        /// <summary>
        /// Path template. string.Format fills only the first argument, so a feature "arena" gives
        /// "arena/state" and the sub-feature does not appear in the path.
        /// </summary>
        public const string StatePath = "{0}/state";
        /// <summary>
        /// The request field that carries the sub-feature, since the path holds only the feature.
        /// </summary>
        public const string SubFeatureField = "subFeature";

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IServerCommunicator _dashPointsCommunicator;

        public DashPointsApi(IGameSession gameSession, IRequestConveyor requestConveyor, IServerCommunicatorBuilder builder)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            // Built once here and shared by every GetDashPointsState call made on this instance.
            _dashPointsCommunicator = builder.Build("stage_data:challenges_points_server_path", ServerCommunicatorType.Private);
        }

        public Task<DashPointsStateDto> GetDashPointsState(string feature, string subFeature)
        {
            var rpcAddress = new RpcAddress(_dashPointsCommunicator,
                                            string.Format(StatePath, feature, subFeature),
                                            RequestPlacement.Url,
                                            HttpMethod.Get);

            // The lambda captures the session, so UserId and SessionId are read when the conveyor
            // invokes the factory, not when this method is called.
            return _requestConveyor.MakeRequest<DashPointsStateDto>(rpcAddress,
                                                                    () => new UniformRequest()
                                                                         .WithField(SubFeatureField, subFeature)
                                                                         .WithUserIdCamelCase(_gameSession.UserId)
                                                                         .WithSessionIdCamelCase(_gameSession.SessionId)
                                                                         .Fields,
                                                                    new RequestExecutionParams(true));
        }
    }
}
