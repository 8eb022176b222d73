using System.Threading.Tasks;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.API.WallTrade
{
    /// <summary>
    /// A feature's description of one item asked for on the wall: its title, how many the player has and its icon. A new
    /// cache token asks for fresh data.
    /// </summary>
    public interface IWallTradeItemInfoProvider : IWallTradeFeatureProvider
    {
        Task<IWallTradeItemInfoModel> GetInfo(int itemId, int itemGroupId, long cacheToken);
    }
}
