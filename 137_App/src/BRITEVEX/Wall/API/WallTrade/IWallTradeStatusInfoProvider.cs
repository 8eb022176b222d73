using System.Threading.Tasks;

namespace BRITEVEX.Wall.API.WallTrade
{
    /// <summary>A feature's names of the items traded on the wall, for a trade's status line.</summary>
    public interface IWallTradeStatusInfoProvider : IWallTradeFeatureProvider
    {
        Task<string> GetItemName(int itemId, int itemGroupId);
    }
}
