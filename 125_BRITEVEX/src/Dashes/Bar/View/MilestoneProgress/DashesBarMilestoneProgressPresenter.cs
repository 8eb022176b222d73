/*
 * Drives the progress strip. SetData stores the latest state model and, unless every milestone is
 * done, sends the view the bar range, the "points/target" text, an optional icon and the lock
 * state. SetActiveTab and SetData both end in HandleProgressVisibility, which reads the stored tab
 * and model, so either may be called first. ShowCompleteAnimation looks only at the stored tab.
 */
using System.IO;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.Presenters.Presenter;


namespace BRITEVEX.Dashes.Bar.View.MilestoneProgress
{
    public class DashesBarMilestoneProgressPresenter : PresenterBase<IDashesBarMilestoneProgressView>
    {
        private const string ProgressFormat = "{0}/{1}";

        /// <summary>
        /// The strip stays hidden on this tab number, and the completion animation is skipped
        /// there.
        /// </summary>
        private const int RewardsTabId = 2;
        private int _activeTab;
        /// <summary>
        /// Starts as Empty so that a visibility check made before the first SetData hides the
        /// strip.
        /// </summary>
        private DashPointsStateModel _dashesBarModel = DashPointsStateModel.Empty;

        public DashesBarMilestoneProgressPresenter(PresenterParameters parameters)
            : base(parameters)
        {
        }

        public void SetActiveTab(int tab)
        {
            _activeTab = tab;
            HandleProgressVisibility();
        }

        public void SetData(DashPointsStateModel dashesBarModel, Stream stream)
        {
            _dashesBarModel = dashesBarModel;

            ViewContainer.Hidden = dashesBarModel.IsNotValid;

            DashPointsMilestoneModel currentMilestone = dashesBarModel.CurrentMilestone;
            DashPointsMilestoneModel nextMilestone = dashesBarModel.NextMilestone;

            HandleProgressVisibility();

            if (dashesBarModel.IsAllMilestonesCompleted)
            {
                return;
            }

            // Example: with the current milestone at 100, the next at 250 and 180 points, the bar
            // runs from 100 to 250 at 180 and the text reads "180/250".
            View.SetProgress(dashesBarModel.CurrentPoints, currentMilestone.PointsNeeded, nextMilestone.PointsNeeded);
            View.SetProgressText(string.Format(ProgressFormat, dashesBarModel.CurrentPoints,
                nextMilestone.PointsNeeded));

            if (stream != null)
            {
                View.SetIcon(stream);
            }

            // The lock shows only when the next milestone has a premium reward and the premium
            // track is not purchased.
            if (nextMilestone.PremiumReward != DashPointsRewardModel.Empty && !_dashesBarModel.IsPurchased)
            {
                View.ShowLock();
            }
            else
            {
                View.HideLock();
            }
        }

        private void HandleProgressVisibility()
        {
            if (_activeTab == RewardsTabId ||
                _dashesBarModel == DashPointsStateModel.Empty ||
                _dashesBarModel.IsAllMilestonesCompleted)
            {
                View.Hide();
                return;
            }

            View.Show();
        }

        public void ShowCompleteAnimation()
        {
            if (_activeTab == RewardsTabId)
            {
                return;
            }

            View.HideWithAnimation();
        }
    }
}
