/*
 * Received-item view on top of IAuctionsItem: raises tooltip-close, promote and Opened events. It
 * shows an offer button priced in gems and a tooltip with a percent, switches to the promoted
 * state, starts auto-close, enables the close button or tap-anywhere closing, and has an awaitable
 * Show.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Popup.Interface
{
    public interface IAuctionsItemReceived : IAuctionsItem
    {
        event Action CloseTooltipClicked;

        event Action PromoteItemClicked;
        
        event Action Opened;

        void ShowOfferButton(int gemsAmount);

        void ShowOfferTooltip(int percent);

        void HideOfferTooltip();
        
        void SwitchToPromotedState();

        void StartAutoCloseDelay();

        Task Show();

        void ShowCloseButton();

        void EnableTapAnywhereClose();
    }
}
