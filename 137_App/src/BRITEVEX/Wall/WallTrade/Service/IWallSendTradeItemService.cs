// Sends the item a wall trade request asks for.
using System.Threading.Tasks;
using BRITEVEX.Wall.WallTrade.Model;

namespace BRITEVEX.Wall.WallTrade.Service
{
    public interface IWallSendTradeItemService
    {
        Task<WallTradeItemResultModel> SendItem(WallTradeRequestModel model);
    }
}
