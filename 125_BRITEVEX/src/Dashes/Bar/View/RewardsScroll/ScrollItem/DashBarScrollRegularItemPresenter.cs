/*
 * Shows or hides the free reward of one scroll row and sets its look from the reward's state, like
 * the premium item but with three handled states.
 */
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.Presenters.Presenter;


namespace BRITEVEX.Dashes.Bar.View.RewardsScroll.ScrollItem
{
    public class DashBarScrollRegularItemPresenter : PresenterBase<IDashesBarScrollItemRegular>
    {
        public DashBarScrollRegularItemPresenter(PresenterParameters parameters)
            : base(parameters)
        {
        }

        public void SetData(DashPointsMilestoneModel model)
        {
            if (model.FreeReward.State == DashPointsRewardState.Empty)
            {
                View.HideFreeReward();
                return;
            }

            View.ShowFreeReward();

            // There is no Locked case here, so a Locked free reward is shown with no state call,
            // as is any other state not listed.
            switch (model.FreeReward.State)
            {
                case DashPointsRewardState.NotReached:
                    View.RegularNotReached();
                    break;
                case DashPointsRewardState.CollectAvailable:
                    View.RegularCollectAvailable();
                    break;
                case DashPointsRewardState.Collected:
                    View.RegularCollected();
                    break;
            }
        }
    }
}
