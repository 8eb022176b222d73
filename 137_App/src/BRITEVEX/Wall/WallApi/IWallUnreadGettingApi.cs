// The wall server's unread posts of a wall's channels.
using System.Threading.Tasks;

namespace BRITEVEX.Wall.WallApi
{
    public interface IWallUnreadGettingApi
    {
        Task<WallUnreadDto> GetUnread(string wallId, string[] channels);
    }
}
