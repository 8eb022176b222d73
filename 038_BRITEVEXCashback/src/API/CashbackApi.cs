/*
 * Calls the cashback server for a user's cashback status and balance data through the request
 * conveyor. Both calls are POSTs with a form-urlencoded body built from the current session id and
 * user id. Each method wraps the body in a delegate, so the ids are read from the game session
 * when the conveyor invokes it, not when the method is called. The two RPC addresses are static
 * and shared by every instance, and both calls pass identical execution parameters.
 */
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.CamelCase;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Cashback.Model.Dto;
using BRITEVEX.Shared.Common.Model;
using System.Threading.Tasks;

namespace BRITEVEX.Cashback.API
{
    public class CashbackApi : ICashbackApi
    {
        private readonly GameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private static readonly RpcAddress CashbackDataRpc = new RpcAddress(ServerCommunicator.Cashback, "users/v2/balance", RequestPlacement.Get, HttpMethod.Post);
        private static readonly RpcAddress CashbackStatusRpc = new RpcAddress(ServerCommunicator.Cashback, "users/v2/status", RequestPlacement.Get, HttpMethod.Post);

        public CashbackApi(GameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }
        
        public Task<CashbackStatusDto> GetCashbackStatus()
        {
            // The uniform request's Fields become the payload, and the balance call below builds
            // the same body.
            System.Func<object> request = () => new UniformRequest()
                .WithSessionIdCamelCase(_gameSession.Session.SessionId)
                .WithUserIdCamelCase(_gameSession.Session.UserId)
                .Fields;
            
            return _requestConveyor.MakeRequest<CashbackStatusDto>(CashbackStatusRpc, request,
                new RequestExecutionParams(true, true), contentType: "application/x-www-form-urlencoded");
        }
        
        public Task<CashbackDataDto> GetCashbackData()
        {
            System.Func<object> request = () => new UniformRequest()
                .WithSessionIdCamelCase(_gameSession.Session.SessionId)
                .WithUserIdCamelCase(_gameSession.Session.UserId)
                .Fields;
            
            return _requestConveyor.MakeRequest<CashbackDataDto>(CashbackDataRpc, request,
                new RequestExecutionParams(true, true), contentType: "application/x-www-form-urlencoded");
        }
    }
}
