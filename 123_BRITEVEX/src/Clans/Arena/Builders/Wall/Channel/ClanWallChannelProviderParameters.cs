/*
 * Immutable pair of the viewer's clan role and the clan type. GetChannelModels builds one per call
 * and hands it to every provider's CanProvide.
 */
using BRITEVEX.Clans.API.Model;

namespace BRITEVEX.Clans.Arena.Builders.Wall.Channel
{
    public class ClanWallChannelProviderParameters : IClanWallChannelProviderParameters
    {
        public ClanUserRole UserRole { get; }
        public ClanType ClanType { get; }
        
        public ClanWallChannelProviderParameters(ClanUserRole userRole, ClanType clanType)
        {
            UserRole = userRole;
            ClanType = clanType;
        }
    }
}
