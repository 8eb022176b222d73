// Stand-in for the framework's cashback panel request (BRITEVEX.EventBusExtensions.Params.Cashback.CashbackPanelData),
// which a slot publishes on "Cashback"/"GetCashbackInSlotController": the slot's view context and its game.
using SF.Common.UI;

namespace BRITEVEX.EventBusExtensions.Params.Cashback
{
    public class CashbackPanelData
    {
        public CashbackPanelData(IViewContext viewContext, int gameId)
        {
            ViewContext = viewContext;
            GameId = gameId;
        }

        public IViewContext ViewContext { get; }

        public int GameId { get; }
    }
}
