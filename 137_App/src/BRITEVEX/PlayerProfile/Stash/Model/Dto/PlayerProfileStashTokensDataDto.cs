using SF.Common.Model;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;

namespace BRITEVEX.PlayerProfile.Stash.Model.Dto
{
    /// <summary>The profile details' data of the player's tokens of a stash source ("snakes-and-ladders").</summary>
    public class PlayerProfileStashTokensDataDto : PlayerProfileDetailsDataBaseDto
    {
        public SkuId skuId;
        public double tokens;
    }
}
