using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Contracts.Session;
using Core;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.WelcomeBonus.API.Api
{
    /// <summary>
    /// The welcome bonus service (ServerCommunicator.WelcomeBonusService) for the session's player, whose user and
    /// session ids each call sends: POST createWelcomeBonus creates the bonus (it then shows among the player's user
    /// bonuses); GET isWelcomeBonusEligible answers "true" or "false". A failed create reaches the caller as an
    /// AppException carrying the server's failure, as 112's controller expects of it.
    /// </summary>
    public class WelcomeBonusApi : IWelcomeBonusApi
    {
        private static readonly RpcAddress CreateRpc = new RpcAddress(ServerCommunicator.WelcomeBonusService, "createWelcomeBonus", RequestPlacement.Body, HttpMethod.Post);
        private static readonly RpcAddress EligibleRpc = new RpcAddress(ServerCommunicator.WelcomeBonusService, "isWelcomeBonusEligible", RequestPlacement.Url, HttpMethod.Get);

        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public WelcomeBonusApi(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public async Task CreateWelcomeBonus()
        {
            var response = await _requestConveyor.MakeRawRequest<string>(CreateRpc, SessionFields, new RequestExecutionParams(false), false);
            try
            {
                response.EnsureSuccess();
            }
            catch (Exception e)
            {
                throw new AppException($"The welcome bonus was not created: {e.Message}", e);
            }
        }

        public Task<ApiResponse<string>> IsWelcomeBonusEligible()
        {
            return _requestConveyor.MakeRawRequest<string>(EligibleRpc, SessionFields, new RequestExecutionParams(true), false);
        }

        private object SessionFields() =>
            new UniformRequest().WithUserIdUnderscore(_gameSession.UserId).WithSessionIdUnderscore(_gameSession.SessionId).Fields;
    }
}
