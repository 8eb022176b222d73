/*
 * Declares a purchase popup that reports buy clicks, exposes an info container, shows a price and
 * closes with a result.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bar.View.PurchasePopup
{
public interface IDashesBarPurchasePopupView : IPresenterView
    {
        event Action BuyClicked;
        ContainerNode InfoHolder { get; }
        void SetPrice(string price);
        void Close(DashesPopupResult result);
    }
}
