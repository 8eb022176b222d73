/*
 * SKU with untyped data, which BoardRewardsModelConverter deserializes according to the id.
 */
using SF.Common.Model;

namespace BRITEVEX.BoardGame.Model.Dto.Rewards {
    public class BoardRewardSkuDto {
        public SkuId id;
        public object data;
    }
}
