using System.Collections.Generic;

namespace BRITEVEX.PlayerProfile.Api.Dto
{
    /// <summary>
    /// Aggregate of a sub-feature's info, filled in by the sub-feature converter.
    /// </summary>
    public class PlayerProfileInfoResponseDto
    {
        public List<PlayerProfileDetailsSourceDto> aggregate;
    }
}
