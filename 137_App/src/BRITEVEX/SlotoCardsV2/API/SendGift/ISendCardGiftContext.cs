using System.Collections.Generic;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.API.SendGift
{
    /// <summary>
    /// What the caller of the send-gift flow hands it: the view context to show it in, the caller's controller, who
    /// the cards go to, and the card the player picked to give (if any).
    /// </summary>
    public interface ISendCardGiftContext
    {
        IControllerBase Controller { get; }

        /// <summary>The ids of the players the cards are sent to (the first is given the gift).</summary>
        IReadOnlyList<string> Receivers { get; }

        SelectedCardInfo SelectedCardInfo { get; }

        IViewContext ViewContext { get; }
    }
}
