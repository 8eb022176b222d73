using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.API.CardsReceived
{
    /// <summary>
    /// The received cards presentation's context for a view context (CardsReceivedController builds one on each
    /// view-context change).
    /// </summary>
    public class CardsReceivedContext : ICardsReceivedContext
    {
        public CardsReceivedContext(IViewContext viewContext)
        {
            ViewContext = viewContext;
        }

        public IViewContext ViewContext { get; }
    }
}
