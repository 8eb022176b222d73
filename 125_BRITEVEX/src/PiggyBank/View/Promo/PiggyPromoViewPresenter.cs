/*
 * Presenter that forwards promotion badge calls to its IPiggyPromoView. For the more-coins badge
 * it also writes the formatted percentage into the view's main and back text.
 */
using Monosyne.Ext;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Promotions.Contracts.View;

namespace BRITEVEX.PiggyBank.View.Promo
{
    public class PiggyPromoViewPresenter 
        : PresenterBase<IPiggyPromoView>, IPiggyPromotionView
    {
        public PiggyPromoViewPresenter(PresenterParameters parameters)
            : base(parameters)
        { }

        public void ShowPiggyDayBadge()
        {
            View.ShowPiggyDayBadge();
        }

        public void HidePiggyBadge()
        {
            View.HidePiggyBadge();
        }

        public void UpdatePiggyBadgeMoreCoinsPercentage(double percent)
        {
            View.UpdatePiggyBadgeMoreCoinsPercentage(percent);

            // The same comma-formatted string goes to both lines, after the more-coins state event
            // has already been posted.
            View.SetMainText(percent.ToCommaSeparatedString());
            View.SetBackText(percent.ToCommaSeparatedString());
        }

        public void ShowPiggyHappyHourBadge()
        {
            View.ShowPiggyHappyHourBadge();
        }
    }
}
