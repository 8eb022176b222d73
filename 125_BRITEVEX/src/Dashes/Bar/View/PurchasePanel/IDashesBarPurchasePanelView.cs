/*
 * Declares a purchase panel that reports purchase clicks, shows an available or purchased state
 * and plays a purchased animation.
 */
using System;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Dashes.Bar.View.PurchasePanel
{
    public interface IDashesBarPurchasePanelView : IPresenterView
    {
        event Action PurchaseClicked;
        void SetPurchaseAvailable();
        void SetAlreadyPurchased();
        void PlayPurchasedAnimation();
    }
}
