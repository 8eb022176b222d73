/*
 * Supplies a channel on the Common tab that always qualifies. Unlike COMMON, it passes false as
 * the last argument to WallChannelModel.
 */
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Clans.Arena.Builders.Wall.Channel
{
    public class ClanWallCommonWithoutCounterChannelProvider : IClanWallChannelProvider
    {
        public bool CanProvide(IClanWallChannelProviderParameters parameters)
        {
            return true;
        }

        public IWallChannelModel Provide()
        {
            return new WallChannelModel("COMMON_WITHOUT_UNREAD_COUNTER", WallTab.Common, false);
        }
    }
}
