// Sends an asked item on the wall server ("trade/send": feature and order); the trade's known refusals (expired,
// closed, not found, not in the wall) come back as the response's error code.
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Wall.WallApi;
using BRITEVEX.Wall.WallTrade.Model;
using BRITEVEX.Wall.WallTrade.Model.Dto;

namespace BRITEVEX.Wall.WallTrade.Api
{
    public class WallSendTradeItemApi : WallServerApiBase, IWallSendTradeItemApi
    {
        public WallSendTradeItemApi(IGameSession gameSession, IRequestConveyor requestConveyor, IServerCommunicatorBuilder communicatorBuilder)
            : base(gameSession, requestConveyor, communicatorBuilder)
        {
        }

        public Task<UniformResponse<WallTradeItemResultDto>> SendItem(string featureName, string orderId) =>
            PostSafe<WallTradeItemResultDto>("trade/send", new Dictionary<string, object>
            {
                ["feature"] = featureName,
                ["orderId"] = orderId,
            }, WallTradeResponseErrorCode.TradeResultErrors);
    }
}
