/*
 * Supplies the REQUEST channel on the Requests tab with a true flag.
 */
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Clans.Arena.Builders.Wall.Channel
{
    public class ClanWallRequestChannelProvider : IClanWallChannelProvider
    {
        public bool CanProvide(IClanWallChannelProviderParameters parameters)
        {
            // Both conditions must hold: an Owner of a RequestOnly clan gets it, while a Member of
            // that clan or an Owner of another clan type does not.
            return parameters.UserRole == ClanUserRole.Owner && parameters.ClanType == ClanType.RequestOnly;
        }

        public IWallChannelModel Provide()
        {
            return new WallChannelModel("REQUEST", WallTab.Requests, true);
        }
    }
}
