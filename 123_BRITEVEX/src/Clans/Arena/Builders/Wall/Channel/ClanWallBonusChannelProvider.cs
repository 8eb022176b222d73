/*
 * Supplies the BONUS channel on the Clans tab with a true flag. CanProvide always accepts, so this
 * channel is offered for every role and clan type.
 */
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Clans.Arena.Builders.Wall.Channel
{
    public class ClanWallBonusChannelProvider : IClanWallChannelProvider
    {
        public bool CanProvide(IClanWallChannelProviderParameters parameters)
        {
            return true;
        }

        public IWallChannelModel Provide()
        {
            return new WallChannelModel("BONUS", WallTab.Clans, true);
        }
    }
}
