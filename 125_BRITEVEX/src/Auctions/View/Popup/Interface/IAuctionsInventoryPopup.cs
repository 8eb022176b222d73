/*
 * Inventory popup: raises Opened, info-button and items-holder-ready events, and exposes the items
 * holder node. It takes an auto-close interval in milliseconds and controls the buttons, confetti,
 * promoted state and an awaitable Show.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Popup.Interface
{
    public interface IAuctionsInventoryPopup : IPresenterView
    {
        event Action Opened;

        event Action InfoButtonClicked;

        event Action ItemsHolderReady;

        ContainerNode ItemsHolder { get; }

        void SetAutoCloseInterval(int closeIntervalMs);

        void HideButtons();

        void ShowConfetti();

        void InitButtons();

        void ShowPromoted();

        Task Show();
    }
}
