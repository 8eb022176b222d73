// Asks the wall server for the features' ask limits ("trade/ask/info") and asks the clan for an item ("trade/ask"); the
// ask's known refusals (not in a clan, cooldown) come back as the response's error code.
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Wall.WallApi;
using BRITEVEX.Wall.WallTrade.Model;
using BRITEVEX.Wall.WallTrade.Model.Ask.Dto;

namespace BRITEVEX.Wall.WallTrade.Api
{
    public class WallTradeAskApi : WallServerApiBase, IWallTradeAskApi
    {
        public WallTradeAskApi(IGameSession gameSession, IRequestConveyor requestConveyor, IServerCommunicatorBuilder communicatorBuilder)
            : base(gameSession, requestConveyor, communicatorBuilder)
        {
        }

        public Task<WallTradeFeatureAskInfoDto[]> GetAskInfo() =>
            Post<WallTradeFeatureAskInfoDto[]>("trade/ask/info", new Dictionary<string, object>());

        public Task<UniformResponse<WallTradeFeatureAskResponseDto>> AskItem(string featureName, WallTradeFeatureAskRequestDto request) =>
            PostSafe<WallTradeFeatureAskResponseDto>("trade/ask", new Dictionary<string, object>
            {
                ["feature"] = featureName,
                ["itemId"] = request.itemId,
                ["amount"] = request.amount,
                ["timestampMs"] = request.timestampMs,
            }, WallTradeResponseErrorCode.AskErrors);
    }
}
