/*
 * Builds a BonusGameReward from a reward DTO, and the service type decides the path. Coins and
 * end-game keep their own type. Goods read a reward type, an amount and, for one SKU, a board id
 * from the info JSON, and use the DTO's numeric value as the SKU id.
 */
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using SF.Common.Model;
using SF.Common.Utils;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.BonusGame.Builder
{
    internal class BonusGameRewardBuilder : IBonusGameRewardBuilder
    {
        /// <summary>
        /// SKU id whose reward info JSON also carries a boardId.
        /// </summary>
        private const long BoardSkuId = 146L;

        public BonusGameReward BuildReward(RewardDto dto)
        {
            // A missing reward becomes None with value 0, the empty SKU and an empty board id, so
            // callers always get a non-null reward.
            if (dto == null)
            {
                return new BonusGameReward(
                    BonusGameRewardType.None,
                    0.0d,
                    SkuId.EmptySkuId,
                    string.Empty);
            }

            var rewardType = GetRewardType(dto);
            var rewardValue = GetRewardValue(rewardType, dto);
            var rewardSkuId = GetSkuId(dto);

            var boardId = GetBoardId(rewardSkuId, dto.info);

            // Only the stored type is lower-cased; GetRewardValue above still compared the
            // upper-case string. For example, COINS is stored as coins.
            return new BonusGameReward(rewardType.ToLower(), rewardValue, rewardSkuId, boardId);
        }

        private SkuId GetSkuId(RewardDto rewardDto)
        {
            // For goods the double value is truncated to long, so 146.0 becomes SKU 146; every
            // other type gets the empty SKU.
            return (rewardDto.type == BonusGameRewardType.Goods) ? (SkuId) (long) rewardDto.value : SkuId.EmptySkuId;
        }

        private string GetRewardType(RewardDto rewardDto)
        {
            switch (rewardDto.type)
            {
                case BonusGameRewardType.Coins:
                case BonusGameRewardType.EndGame:
                    return rewardDto.type;

                case BonusGameRewardType.Goods:
                    return GetRewardTypeFromGoods(rewardDto.info);
            }

            // Any unrecognized service type maps to the empty string, which equals
            // BonusGameRewardType.None.
            return string.Empty;
        }

        private static string GetRewardTypeFromGoods(object info)
        {
            var infoDtoTemplate = new {rewardType = string.Empty};
            var anonymous = JsonConvert.DeserializeAnonymousType(info.ToString(), infoDtoTemplate);
            return anonymous.rewardType;
        }

        private static double GetRewardValue(string type, RewardDto dto)
        {
            // Receives the resolved type, so for goods it is the type read from info. None and
            // EndGame give 0, and Coins passes the DTO value through. Anything else falls through
            // to the info amount.
            switch (type)
            {
                case BonusGameRewardType.None:
                case BonusGameRewardType.EndGame:
                    return 0d;

                case BonusGameRewardType.Coins:
                    return dto.value;
            }

            var goodsAmount = GetGoodsAmount(dto.info);
            // When IsInsignificant reports the amount as negligible at tolerance 0.01, the value
            // becomes 1 instead.
            return goodsAmount.IsInsignificant(0.01d) ? 1d : goodsAmount;
        }

        private static string GetBoardId(SkuId skuId, object info)
        {
            // Only the board SKU reads boardId from info; every other SKU, including the empty
            // one, gets an empty string.
            if ((long) skuId == BoardSkuId)
            {
                var infoDtoTemplate = new {boardId = string.Empty};
                var anonymous = JsonConvert.DeserializeAnonymousType(info.ToString(), infoDtoTemplate);
                return anonymous.boardId;
            }

            return string.Empty;
        }

        private static double GetGoodsAmount(object info)
        {
            var infoDtoTemplate = new {amount = 0d};
            var anonymous = JsonConvert.DeserializeAnonymousType(info.ToString(), infoDtoTemplate);
            return anonymous.amount;
        }
    }
}
