// The card ids the player has asked the wall for and not yet received (answered by the cards feature over the bus).
using System.Threading.Tasks;

namespace BRITEVEX.Wall.WallTrade.Service
{
    public interface IWallTradeActiveRequestService
    {
        Task<long[]> GetSlotoCardsActiveRequest(string wallId);
    }
}
