/*
 * Details response: a list of source entries, each decoded by its own converter.
 */
using System.Collections.Generic;

namespace BRITEVEX.PlayerProfile.Api.Dto
{
    public class PlayerProfileDetailsResponseDto
    {
        public List<PlayerProfileDetailsSourceDto> aggregate;
    }
}
