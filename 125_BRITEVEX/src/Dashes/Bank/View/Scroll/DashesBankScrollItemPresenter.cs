/*
 * Turns a bank model into view calls. The coin total gets a symbol prefix, and the purchased and
 * unlocked flags pick the door, lock and description states. It also passes the view's info click
 * outward and hands unlock and open animation requests to the view.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.Dashes.Bank.Model;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Ext;

namespace BRITEVEX.Dashes.Bank.View.Scroll
{
    public class DashesBankScrollItemPresenter : PresenterBase<IDashesBankScrollItemView>, IDashesBarItemView
    {

        /// <summary>
        /// Starts with an empty delegate, so raising it needs no null check even with no
        /// subscribers.
        /// </summary>
        public event Action ShowInfoClicked = () => { };
        private const string CoinIconSymbol = "^";

        public DashesBankScrollItemPresenter(PresenterParameters parameters) : base(parameters)
        {
            // The lambda reads ShowInfoClicked when the view fires, so handlers added after
            // construction are still reached.
            View.ShowInfoClicked += () => { ShowInfoClicked(); };
        }

        public void PlayUnlockAnimation()
        {
            View.ShowUnlockAnimation();
        }

        public System.Threading.Tasks.Task PlayOpenAnimation()
        {
            return View.OpenWithAnimation();
        }

        public AbstractNode Node => View.Node;

        public void SetModel(DashesBankModel model)
        {
            // The coin string is the "^" symbol followed by the comma-formatted coin count.
            View.SetCoins(CoinIconSymbol + model.Coins.ToCommaSeparatedString());
            SetDoorState(model);
            SetLockState(model);
            SetDescriptionText(model);
        }

        private void SetLockState(DashesBankModel model)
        {
            if (model.IsPurchased)
            {
                View.HideLock();
            }
            else
            {
                View.ShowLock();
            }
        }

        private void SetDoorState(DashesBankModel model)
        {
            if (model.IsUnlocked)
            {
                View.Opened();
            }
            else
            {
                View.Closed();
            }
        }

        /// <summary>
        /// Purchase state is checked first, so an unpurchased bank always asks for purchase,
        /// whatever its unlocked flag. A purchased and unlocked bank shows earn points. A purchased
        /// but locked bank shows reach milestone.
        /// </summary>
        private void SetDescriptionText(DashesBankModel model)
        {
            if (!model.IsPurchased)
            {
                View.SetDescriptionPurchaseRequired();
            }
            else if (model.IsUnlocked)
            {
                View.SetDescriptionEarnPoints();
            }
            else
            {
                View.SetDescriptionReachMilestone();
            }
        }
    }
}
