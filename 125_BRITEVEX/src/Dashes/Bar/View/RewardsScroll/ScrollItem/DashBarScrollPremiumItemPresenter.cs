/*
 * Shows or hides the premium reward of one scroll row and sets its look from the reward's state.
 */
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.Presenters.Presenter;


namespace BRITEVEX.Dashes.Bar.View.RewardsScroll.ScrollItem
{
    public class DashBarScrollPremiumItemPresenter : PresenterBase<IDashesBarScrollItemPremium>
    {
        public DashBarScrollPremiumItemPresenter(PresenterParameters parameters)
            : base(parameters)
        {
        }

        public void SetData(DashPointsMilestoneModel model)
        {
            // An Empty reward hides the slot and returns before the state switch.
            if (model.PremiumReward.State == DashPointsRewardState.Empty)
            {
                View.HidePremiumReward();
                return;
            }

            View.ShowPremiumReward();

            // Each of the four handled states maps to one view call; any other state leaves the
            // slot shown with no state call.
            switch (model.PremiumReward.State)
            {
                case DashPointsRewardState.NotReached:
                    View.PremiumNotReached();
                    break;
                case DashPointsRewardState.CollectAvailable:
                    View.PremiumCollectAvailable();
                    break;
                case DashPointsRewardState.Collected:
                    View.PremiumCollected();
                    break;
                case DashPointsRewardState.Locked:
                    View.PremiumLocked();
                    break;
            }
        }
    }
}
