using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Contracts.Session;
using BRITEVEX.ContributiveBonus.Model;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.ContributiveBonus.ServerApi
{
    /// <summary>
    /// The program's own class, written from its contract (IContributiveBonusApi) and its caller
    /// (ContributiveBonusController): the contributive bonus's server calls, on the mini-game service
    /// (stage_data:minigame_service_path), each with the session's ids: the configurations, the wheels' states of a
    /// configuration (by wheel name), and a wheel played on a machine. The service, the paths and the field names are not
    /// in the tree and were named to fit.
    /// </summary>
    public class ContributiveBonusApi : IContributiveBonusApi
    {
        private static readonly RpcAddress ConfigurationsRpc = new RpcAddress(ServerCommunicator.MiniGame, "contributivebonus/configurations", RequestPlacement.Query, HttpMethod.Get);
        private static readonly RpcAddress StateRpc = new RpcAddress(ServerCommunicator.MiniGame, "contributivebonus/state", RequestPlacement.Query, HttpMethod.Get);
        private static readonly RpcAddress PlayRpc = new RpcAddress(ServerCommunicator.MiniGame, "contributivebonus/play", RequestPlacement.Body, HttpMethod.Post);

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public ContributiveBonusApi(IGameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        public Task<ContribitiveBonusConfigDto> GetConfigurations()
        {
            return _requestConveyor.MakeRequest<ContribitiveBonusConfigDto>(ConfigurationsRpc, () => Request().Fields,
                new RequestExecutionParams(true));
        }

        public Task<Dictionary<string, ContributiveBonusState>> GetBonusState(string configurationName)
        {
            return _requestConveyor.MakeRequest<Dictionary<string, ContributiveBonusState>>(StateRpc,
                () => Request().WithField("configurationName", configurationName).Fields,
                new RequestExecutionParams(true));
        }

        public Task<ContributiveBonusWinDto> Play(string bonusName, string configurationName, int machineId)
        {
            return _requestConveyor.MakeRequest<ContributiveBonusWinDto>(PlayRpc,
                () => Request().WithField("bonusName", bonusName).WithField("configurationName", configurationName)
                    .WithField("machineId", machineId).Fields,
                new RequestExecutionParams(true));
        }

        private UniformRequest Request() =>
            new UniformRequest()
                .WithUserIdCamelCase(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId);
    }
}
