// Written from the program's callers: the legacy mega bonus server calls on the game server (client API service), with
// the session's ids and the bonus kind: GET mega_bonus (the wheel's values), POST mega_bonus/spin, POST
// mega_bonus/collect (bonusId, isPageLiked). The paths are not in the tree and were named to fit.
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.MegaBonus;
using BRITEVEX.Contracts.Session;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.Bonuses.API.Contracts
{
    public class MegaBonusApi : IMegaBonusApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public MegaBonusApi(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public Task<ApiResponse<MegaBonusValuesResponse>> GetMegaBonus(BonusTypeId bonusType) =>
            Request<MegaBonusValuesResponse>("mega_bonus", HttpMethod.Get, () => Fields(bonusType));

        public Task<ApiResponse<SpinMegaBonusResponse>> SpinMegaBonus(BonusTypeId bonusType) =>
            Request<SpinMegaBonusResponse>("mega_bonus/spin", HttpMethod.Post, () => Fields(bonusType));

        public Task<ApiResponse<CollectMegaBonusResponse>> CollectMegaBonus(bool isPageLiked, long bonusId, BonusTypeId bonusType) =>
            Request<CollectMegaBonusResponse>("mega_bonus/collect", HttpMethod.Post,
                () => Fields(bonusType).WithField("bonusId", bonusId).WithField("isPageLiked", isPageLiked));

        private Task<ApiResponse<T>> Request<T>(string path, HttpMethod method, System.Func<UniformRequest> fields) where T : class =>
            _requestConveyor.MakeRawRequest<T>(
                new RpcAddress(ServerCommunicator.Infrastructure, path, method == HttpMethod.Get ? RequestPlacement.Query : RequestPlacement.Body, method),
                () => fields(), new RequestExecutionParams(method == HttpMethod.Get));

        private UniformRequest Fields(BonusTypeId bonusType) =>
            new UniformRequest().WithUserIdUnderscore(_gameSession.UserId).WithSessionIdUnderscore(_gameSession.SessionId)
                .WithField("bonusType", bonusType.ServerName());
    }
}
