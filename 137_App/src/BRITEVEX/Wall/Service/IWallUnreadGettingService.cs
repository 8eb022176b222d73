// How many posts of a wall's channels the player has not read.
using System.Threading.Tasks;

namespace BRITEVEX.Wall.Service
{
    public interface IWallUnreadGettingService
    {
        Task<int> GetUnreadCount(string wallId, string[] channels);
    }
}
