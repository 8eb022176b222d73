// Sends the item a trade request post asks for, keeping the result on the post.
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.Wall.WallTrade.Model;

namespace BRITEVEX.Wall.WallTrade.Command
{
    public interface IWallSendTradeItemCommand
    {
        Task Execute(WallTradeRequestModel model, IViewContext viewContext);
    }
}
