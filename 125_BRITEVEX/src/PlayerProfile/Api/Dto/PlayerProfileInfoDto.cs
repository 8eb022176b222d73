using System.Collections.Generic;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;

namespace BRITEVEX.PlayerProfile.Api.Dto
{
    /// <summary>
    /// Profile data chosen for the "profile-service" source.
    /// </summary>
    public class PlayerProfileInfoDto : PlayerProfileDetailsDataBaseDto
    {
        public List<PlayerProfileInfoAggregateDto> aggregate;
    }
}
