/*
 * One reward: its SKU and the bonus data whose amount is summed.
 */
using SF.Common.Model;
using BRITEVEX.UserBonuses.API.Model.Dto;

namespace BRITEVEX.UserInfo.Api.Dto
{
    public class UserLevelRewardDto
    {
        public SkuId skuId;
        public UserBonusSkuDataDto skuData;
    }
}
