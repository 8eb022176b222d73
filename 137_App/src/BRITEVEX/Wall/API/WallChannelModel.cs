// A channel of the clan wall, as the clans feature's channel providers give it.
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.API
{
    public class WallChannelModel : IWallChannelModel
    {
        public WallChannelModel(string name, WallTab ownTab, bool withUnreadCounter)
        {
            Name = name;
            OwnTab = ownTab;
            WithUnreadCounter = withUnreadCounter;
        }

        public string Name { get; }

        public WallTab OwnTab { get; }

        public bool WithUnreadCounter { get; }
    }
}
