/*
 * View for the progress booster. It raises a buy click event, exposes a texts container, and shows
 * the hidden, for sale with a price, just purchased or purchased state, along with the spin texts.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.Saga.View.Panel
{
    public interface IMissionProgressBoosterView : IPresenterView
    {
        event Action BuyClicked;

        ContainerNode Texts { get; }

        void HideProgressBoosterButton();

        /// <summary>
        /// The price arrives as text that is already formatted, and the view does no currency
        /// formatting.
        /// </summary>
        void ShowAvailableForPurchase(string price);

        void ShowAsJustPurchased();

        void ShowAsPurchased();

        void SetSpinsLeft(string spins);

        void SetSpinsText(string text);
    }
}
