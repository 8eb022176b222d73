/*
 * Builds a chests model from its DTO and a clan id.
 */
using BRITEVEX.Clans.API.Chests.Model;
using BRITEVEX.Clans.Arena.Chests.Model;

namespace BRITEVEX.Clans.Arena.Chests.Model
{
    public interface IClanChestsModelBuilder
    {
        ClanChestsModel Build(ClanChestsDto dto, string clanId);
    }
}
