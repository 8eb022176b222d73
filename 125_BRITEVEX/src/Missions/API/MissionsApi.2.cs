/*
 * Calls the missions service to activate a milestone and to read its progress. The constructor
 * builds a server communicator once from a settings path. Both methods build a path from a
 * feature, a mission and a milestone, pass their parameters in the query string, ask for retries
 * and send form-urlencoded content. CreateRequest supplies the session and user ids.
 */
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using SF.Common.Dal.Legacy.Params;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using System.Threading.Tasks;
using Melretix.Missions.Dtos.Milestones;

namespace BRITEVEX.Missions.API
{
    using static Core.Http.RequestPlacement;
    using static Core.Http.HttpMethod;

    internal class MissionsApi : IMissionsApi
    {
        #region  Constants
        /// <summary>
        /// Settings key handed to the communicator builder together with the default communicator
        /// type.
        /// </summary>
        private const string ApiSettingsPath = "stage_data:missions_service_path";
        #endregion Constants

        #region  Fields
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;
        private readonly IServerCommunicator _missionsServerCommunicator;
        #endregion Fields

        #region  Constructor
        public MissionsApi(
            IRequestConveyor requestConveyor,
            IGameSession gameSession,
            IServerCommunicatorBuilder communicatorBuilder)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            _missionsServerCommunicator = communicatorBuilder.Build
                (ApiSettingsPath,  ServerCommunicatorType.Defaults);
        }
        #endregion Constructor
        
        #region  Public Methods       
        
        public Task<MilestoneWrapperDto> ActivateMilestone(string featureId, string missionId, string milestoneId)
        {
            var requestConfiguration = CreateRequest();
            // For feature f, mission m and milestone s, the path is
            // f/missions/m/milestones/s/commands/activate.
            string actionUrl = $"{featureId}/missions/{missionId}/milestones/{milestoneId}/commands/activate";
            // The method is POST, but Query placement makes the parameters travel in the query
            // string.
            RpcAddress address = new RpcAddress(_missionsServerCommunicator, actionUrl, Query, POST);
            
            // The true argument turns on retry wrapping, as wrapWithRetry does in
            // MiniGameServiceApi.
            return _requestConveyor.MakeRequest<MilestoneWrapperDto>(
                address,
                requestConfiguration,
                new RequestExecutionParams(true),
                contentType: "application/x-www-form-urlencoded");
        }

        public Task<MilestoneProgressDto> GetMilestoneProgress(string featureId, string missionId, string milestoneId)
        {
            var requestConfiguration = CreateRequest();
            // Same prefix as ActivateMilestone, ending in /progress and sent as GET.
            string actionUrl = $"{featureId}/missions/{missionId}/milestones/{milestoneId}/progress";
            RpcAddress address = new RpcAddress(_missionsServerCommunicator, actionUrl, Query, GET);
            
            return _requestConveyor.MakeRequest<MilestoneProgressDto>(
                address,
                requestConfiguration,
                new RequestExecutionParams(true),
                contentType: "application/x-www-form-urlencoded");
        }
        #endregion Public Methods
        
        #region  Private Methods
        
        /// <summary>
        /// Returns a factory for the UniformRequest itself, not its Fields, and reads the session
        /// and user ids each time it is invoked.
        /// </summary>
        private System.Func<object> CreateRequest() =>
            () => new UniformRequest()
                .WithSessionIdUnderscore(_gameSession.SessionId)
                .WithUserIdUnderscore(_gameSession.UserId);

        #endregion Private Methods
    }

}
