// Written from the program's callers: the time bonuses server calls on the game server (client API service), with the
// session's ids: GET time_bonuses/{bonusType}/settings (configurationId when one is asked for) and POST
// time_bonuses/{bonusType}/process. The paths are not in the tree and were named to fit.
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Contracts.Session;
using BRITEVEX.TimeBonuses.RemoteApi.Contracts;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.TimeBonuses.RemoteApi
{
    public class TimeBonusesRemoteApi : ITimeBonusesRemoteApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public TimeBonusesRemoteApi(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public Task<T> GetSettings<T>(BonusTypeId bonusType, long configurationId = -1) where T : class =>
            _requestConveyor.MakeRequest<T>(
                new RpcAddress(ServerCommunicator.Infrastructure, $"time_bonuses/{bonusType.ServerName()}/settings", RequestPlacement.Query, HttpMethod.Get),
                () => configurationId >= 0 ? SessionFields().WithField("configurationId", configurationId) : SessionFields(),
                new RequestExecutionParams(true));

        public Task<T> ProcessBonus<T>(BonusTypeId bonusType) where T : class =>
            _requestConveyor.MakeRequest<T>(
                new RpcAddress(ServerCommunicator.Infrastructure, $"time_bonuses/{bonusType.ServerName()}/process", RequestPlacement.Body, HttpMethod.Post),
                SessionFields, new RequestExecutionParams(false));

        public Task<T> GetInfo<T>() where T : class =>
            _requestConveyor.MakeRequest<T>(
                new RpcAddress(ServerCommunicator.Infrastructure, "time_bonuses/info", RequestPlacement.Query, HttpMethod.Get),
                SessionFields, new RequestExecutionParams(true));

        private UniformRequest SessionFields() =>
            new UniformRequest().WithUserIdUnderscore(_gameSession.UserId).WithSessionIdUnderscore(_gameSession.SessionId);
    }
}
