/*
 * Supplies the COMMON channel on the Common tab with a true flag. CanProvide always accepts, so
 * every role and clan type gets it.
 */
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Clans.Arena.Builders.Wall.Channel
{
    public class ClanWallCommonChannelProvider : IClanWallChannelProvider
    {
        public bool CanProvide(IClanWallChannelProviderParameters parameters)
        {
            return true;
        }

        public IWallChannelModel Provide()
        {
            return new WallChannelModel("COMMON", WallTab.Common, true);
        }
    }
}
