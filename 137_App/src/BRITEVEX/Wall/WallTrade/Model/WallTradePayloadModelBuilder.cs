// Builds a trade post's payload: the requester among the wall's members, the feature by its server name (features
// the wall trade supports), the item and its group; Empty when any is missing.
using System.Collections.Generic;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model.Dto;
using XLog;

namespace BRITEVEX.Wall.WallTrade.Model
{
    public class WallTradePayloadModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WallTradePayloadModelBuilder));

        private readonly IWallTradeConvertor _convertor;

        public WallTradePayloadModelBuilder(IWallTradeConvertor convertor)
        {
            _convertor = convertor;
        }

        public WallTradePayloadModel Build(Dictionary<string, WallUserModel> usersInfo, WallMessagePayloadDto payloadDto)
        {
            if (payloadDto == null)
            {
                Log.Error("Can not build model. payload is null");
                return WallTradePayloadModel.Empty;
            }

            if (!_convertor.TryParseName(payloadDto.feature, out GameFeature feature))
            {
                Log.Error($"Can not build model. feature {payloadDto.feature} is not supported");
                return WallTradePayloadModel.Empty;
            }

            if (!payloadDto.itemId.HasValue || !payloadDto.requesterUserId.HasValue)
            {
                Log.Error("Can not build model. itemId or requesterUserId is missing");
                return WallTradePayloadModel.Empty;
            }

            if (!usersInfo.TryGetValue(payloadDto.requesterUserId.Value.ToString(), out WallUserModel requester))
            {
                Log.Error("Can not build model. the requester is not a member of the wall");
                return WallTradePayloadModel.Empty;
            }

            return new WallTradePayloadModel(requester, feature, payloadDto.itemId.Value, payloadDto.itemGroupId ?? 0,
                payloadDto.orderId ?? string.Empty);
        }
    }
}
