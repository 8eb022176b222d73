using BRITEVEX.PlayerProfile.Stash.Model.Dto.StarterKit;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;

namespace BRITEVEX.PlayerProfile.Stash.Model.Dto
{
    /// <summary>The profile details' data of the player's starter kits ("starter-kit").</summary>
    public class PlayerProfileStashBalanceDataDto : PlayerProfileDetailsDataBaseDto
    {
        public StarterKitDto[] kits;
    }
}
