using SF.Common.Model;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;

namespace BRITEVEX.PlayerProfile.Stash.Model.Dto
{
    /// <summary>The profile details' data of a currency balance of the stash ("sloto-bucks-stash").</summary>
    public class PlayerProfileStashCurrencyDataDto : PlayerProfileDetailsDataBaseDto
    {
        public SkuId skuId;
        public double balance;
    }
}
