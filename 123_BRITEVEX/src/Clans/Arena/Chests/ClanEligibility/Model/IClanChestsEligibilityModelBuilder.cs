/*
 * Builds a chests eligibility model from its DTO, synchronously.
 */
using BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model;
using BRITEVEX.Clans.Arena.Chests.ClanEligibility.Dto;

namespace BRITEVEX.Clans.Arena.Chests.ClanEligibility.Model
{
    public interface IClanChestsEligibilityModelBuilder
    {
        ClanChestsEligibilityModel Build(ClanChestsEligibilityDto dto);
    }
}
