// Tells the wall server the player has read a wall's channels up to now.
using System.Threading.Tasks;

namespace BRITEVEX.Wall.WallApi
{
    public interface IWallUnreadAcknowledgingApi
    {
        Task<object> Acknowledge(string wallId, string[] channels);
    }
}
