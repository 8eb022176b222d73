/*
 * Fetches achievement info from the server through the request conveyor. Each request carries the
 * requested ids with the current session's user and session ids.
 */
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Session;
using SF.Common.Utils;
using BRITEVEX.Achievements.API.Model;
using BRITEVEX.Achievements.Model;
using System.Threading.Tasks;

namespace BRITEVEX.Achievements.API
{
    public class AchievementsApi : IAchievementsApi
    {
        /// <summary>
        /// Achievements communicator endpoint, shared by all instances because it is static.
        /// </summary>
        protected static readonly RpcAddress GetAchievementsRpc = new RpcAddress(ServerCommunicator.Achievements, "achievementInfoList");

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public AchievementsApi(IGameSession gameSession,
            IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }
        
        /// <summary>
        /// The fields are built inside a lambda, so the user and session ids are read whenever the
        /// conveyor invokes it. Ids {"a","b"} are sent as "a,b", and a null array sends a null
        /// achievementIds field.
        /// </summary>
        public Task<AchievementsInfoDto[]> GetAchievementsInfo(string[] ids)
        {
            return _requestConveyor.MakeRequest<AchievementsInfoDto[]>(GetAchievementsRpc,
                () => new UniformRequest()
                    .WithField("achievementIds", ids != null ? string.Join(",", ids) : null) 
                    .WithUserIdCamelCase(_gameSession.UserId)
                    .WithSessionIdCamelCase(_gameSession.SessionId).Fields);
        }
    }
}
