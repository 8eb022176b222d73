// Builds a sent item's result: the error code as the server gave it, and the rewards of a successful send.
using System.Linq;
using ApiCommunication.Network;
using SF.Common.Model;
using BRITEVEX.Wall.WallTrade.Model.Dto;

namespace BRITEVEX.Wall.WallTrade.Model
{
    public class WallTradeItemResultModelBuilder : IWallTradeItemResultModelBuilder
    {
        public WallTradeItemResultModel Build(UniformResponse<WallTradeItemResultDto> response)
        {
            if (response.ErrorCode != 0)
                return new WallTradeItemResultModel(response.ErrorCode, null);

            var rewards = (response.Data?.rewards ?? new WallTradeItemResultRewardDto[0])
                .Where(reward => reward != null)
                .Select(reward => new WallTradeItemRewardModel((SkuId)reward.skuId, reward.data?.amount ?? 0))
                .ToArray();
            return new WallTradeItemResultModel(0, rewards);
        }
    }
}
