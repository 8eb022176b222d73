/*
 * Declares a bank scroll item: an info click event, its node, coin text, one of three
 * descriptions, open and closed states, lock display with an unlock animation, and an awaitable
 * animated opening.
 */
using BRITEVEX.Presenters.Presenter;
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Dashes.Bank.View.Scroll
{
    public interface IDashesBankScrollItemView : IPresenterView
    {
        event Action ShowInfoClicked;
        AbstractNode Node { get; }
        void SetCoins(string coinsString);
        void SetDescriptionPurchaseRequired();
        void SetDescriptionEarnPoints();
        void SetDescriptionReachMilestone();
        void Opened();
        void Closed();
        void HideLock();
        void ShowLock();
        void ShowUnlockAnimation();
        Task OpenWithAnimation();
    }
}
