// Stand-in for the framework's promotions refresh (BRITEVEX.Promotions.PromotionsUpdateService; the promotions framework
// is not in the tree): asks the promotions server (stage_data:promotions_server_path) again for the player's promotions
// after something changed them (a promo vote, a collected reward). A refresh already under way is joined unless force
// asks for a new one. A failed refresh is logged; the caller's flow goes on. The path was named to fit.
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Contracts.Session;
using Core;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using XLog;

namespace BRITEVEX.Promotions
{
    public class PromotionsUpdateService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PromotionsUpdateService));
        private static readonly RpcAddress PromotionsRpc = new RpcAddress(ServerCommunicator.Promotions, "promotions", RequestPlacement.Query, HttpMethod.Get);

        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;
        private Task _running;

        public PromotionsUpdateService(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public Task UpdatePromotions(bool force = false)
        {
            if (!force && _running != null && !_running.IsCompleted)
                return _running;
            return _running = Update();
        }

        private async Task Update()
        {
            try
            {
                await _requestConveyor.MakeRequest<Dictionary<string, object>>(PromotionsRpc,
                    () => new UniformRequest().WithUserIdCamelCase(_gameSession.UserId).WithSessionIdCamelCase(_gameSession.SessionId).Fields,
                    new RequestExecutionParams(true));
            }
            catch (AppException e)
            {
                Log.Error("The promotions were not refreshed", e);
            }
            catch (NoResponseException e)
            {
                Log.Error("The promotions were not refreshed", e);
            }
        }
    }
}
