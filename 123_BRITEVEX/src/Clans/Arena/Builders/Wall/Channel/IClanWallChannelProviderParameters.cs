/*
 * Inputs a wall channel provider checks: the user's clan role and the clan type.
 */
using BRITEVEX.Clans.API.Model;

namespace BRITEVEX.Clans.Arena.Builders.Wall.Channel
{
    public interface IClanWallChannelProviderParameters
    {
        ClanUserRole UserRole { get; }

        ClanType ClanType { get; }
    }
}
