// A channel of the clan wall: its name on the wall server, the tab it shows in, and whether its posts count as unread.
namespace BRITEVEX.Wall.API.Models
{
    public interface IWallChannelModel
    {
        string Name { get; }

        WallTab OwnTab { get; }

        bool WithUnreadCounter { get; }
    }
}
