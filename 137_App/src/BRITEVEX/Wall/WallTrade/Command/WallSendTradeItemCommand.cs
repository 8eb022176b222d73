// Sends the item of a trade request post under the overlay; the post keeps the result (success or the server's error).
using System.Threading.Tasks;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Wall.WallTrade.Model;
using BRITEVEX.Wall.WallTrade.Service;

namespace BRITEVEX.Wall.WallTrade.Command
{
    public class WallSendTradeItemCommand : IWallSendTradeItemCommand
    {
        private readonly IWallSendTradeItemService _sendTradeItemService;
        private readonly IOverlayFactory _overlayFactory;

        public WallSendTradeItemCommand(IWallSendTradeItemService sendTradeItemService, IOverlayFactory overlayFactory)
        {
            _sendTradeItemService = sendTradeItemService;
            _overlayFactory = overlayFactory;
        }

        public async Task Execute(WallTradeRequestModel model, IViewContext viewContext)
        {
            using (_overlayFactory.Show(viewContext))
            {
                WallTradeItemResultModel result = await _sendTradeItemService.SendItem(model);
                if (result != WallTradeItemResultModel.Empty)
                    model.TradeResult = result;
            }
        }
    }
}
