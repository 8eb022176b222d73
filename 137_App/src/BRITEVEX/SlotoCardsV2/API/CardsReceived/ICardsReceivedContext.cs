using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.API.CardsReceived
{
    /// <summary>
    /// What the received cards presentation is built for: the view context it shows its popups in.
    /// </summary>
    public interface ICardsReceivedContext
    {
        IViewContext ViewContext { get; }
    }
}
