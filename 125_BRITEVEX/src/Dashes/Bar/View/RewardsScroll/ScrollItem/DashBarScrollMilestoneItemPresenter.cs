/*
 * Sets up one milestone row of the rewards scroll by comparing the row's point threshold with the
 * current and next milestones of the overall state. It then writes the threshold as text and uses
 * the milestone index as the draw order.
 */
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.Presenters.Presenter;


namespace BRITEVEX.Dashes.Bar.View.RewardsScroll.ScrollItem
{
    public class DashBarScrollMilestoneItemPresenter : PresenterBase<IDashesBarScrollItemMilestone>
    {
        public DashBarScrollMilestoneItemPresenter(PresenterParameters parameters)
            : base(parameters)
        {
        }

        public void SetData(DashPointsMilestoneModel model, DashPointsStateModel dashesBarModel)
        {
            var currentMilestone = dashesBarModel.CurrentMilestone;
            var nextMilestone = dashesBarModel.NextMilestone;
            var lastMilestone = dashesBarModel.LastMilestone;

            // Example with current 100 and next 250: a row at 50 is completed and a row at 100 is
            // active. A row at 250 is hidden if it is the last milestone, and otherwise shown as
            // not active.
            if (model.PointsNeeded < currentMilestone.PointsNeeded)
            {
                View.SetCompletedProgress();
            }
            else if (model.PointsNeeded < nextMilestone.PointsNeeded)
            {
                View.SetActiveProgress(currentMilestone.PointsNeeded, nextMilestone.PointsNeeded,
                    dashesBarModel.CurrentPoints);
            }
            else if (lastMilestone == model)
            {
                View.HideProgress();
            }
            else
            {
                View.SetNotActiveProgress();
            }

            View.SetMilestonePoints(model.PointsNeeded.ToString());

            View.SetDrawOrder(model.MilestoneIndex);
        }
    }
}
