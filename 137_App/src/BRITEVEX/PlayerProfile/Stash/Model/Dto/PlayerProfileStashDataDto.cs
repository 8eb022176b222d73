using SF.Common.Model;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;

namespace BRITEVEX.PlayerProfile.Stash.Model.Dto
{
    /// <summary>The profile details' data of an item count of a stash source (boosters, extra picks).</summary>
    public class PlayerProfileStashDataDto : PlayerProfileDetailsDataBaseDto
    {
        public SkuId skuId;
        public double count;
    }
}
