/*
 * Presents a jackpot prize step whose look is driven by a dash points state holding progressive
 * milestones. The first SetData call with milestones lays out a static state: collected, locked,
 * or the current jackpot tier with its bar. Each later call compares the new state with the stored
 * one. When points rise, it animates the bar toward the old target, and its completion callback
 * may drain the bar and reveal a higher tier. The fields _dashPointsState, _lastOpenedMilestone
 * and _previousStatus carry state between calls. UpdateModel only stores the step model, so a
 * status change takes effect at the next SetData.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext.Utils;
using SF.Common.UI.Controls.V3.Factory;
using System.Linq;
using Linq.Extras;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.View.Interface.Step;
using BRITEVEX.Saga.View.Island;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Presenter
{
    public class SagaJackpotPrizePresenter : SagaIslandStepPresenter<SagaIslandJackpotView>, IJackpotStep
    {
        /// <summary>
        /// Both animators use this duration for every bar animation, in whatever unit the animator
        /// takes.
        /// </summary>
        private const int AnimationDuration = 1500;
        /// <summary>
        /// The milestone whose jackpot tier is currently shown; it is compared with the newly
        /// reached milestone to detect a tier advance.
        /// </summary>
        private DashPointsProgressiveMilestoneModel _lastOpenedMilestone = DashPointsProgressiveMilestoneModel.Empty;
        /// <summary>
        /// Null until the first non-empty SetData; SetData uses this to choose between the initial
        /// layout and an update.
        /// </summary>
        private DashPointsStateModel _dashPointsState;
        /// <summary>
        /// The status seen at the last SetModel or SetData, used to detect the Open to Completed
        /// change and the change into Open.
        /// </summary>
        private SagaIslandStepStatus _previousStatus;
        /// <summary>
        /// Two separate animators, so the fill toward the old target and the later drain from the
        /// new target do not share one interpolation.
        /// </summary>
        private readonly IAnimator _valueAnimator;
        private readonly IAnimator _decreaseAnimator;

        public SagaJackpotPrizePresenter(IAnimatorFactory animatorFactory,
            PresenterParameters parameters)
            : base(parameters)
        {
            _valueAnimator = animatorFactory.Create(View.FramePulse);
            _decreaseAnimator = animatorFactory.Create(View.FramePulse);
            // Until dash data arrives, the step shows the lock with no progress bar.
            View.ShowLock();
            View.HideProgressBar();
        }

        public override void SetModel(SagaStepModel stepModel)
        {
            // The incoming status is recorded here so that the first update compares against the
            // status the step was created with.
            _previousStatus = stepModel.Status;
            base.SetModel(stepModel);
        }

        public override Task UpdateModel(SagaStepModel stepModel)
        {
            // No view work happens here; the next SetData compares _previousStatus with this
            // model's status.
            _stepModel = stepModel;
            return Task.CompletedTask;
        }

        public void SetData(DashPointsStateModel dashesModel)
        {
            // A state without milestones is ignored and not stored, so every stored state has at
            // least one milestone, which GetTargetPoints needs.
            if (dashesModel.ProgressiveMilestones.IsNullOrEmpty())
            {
                return;
            }

            if (_dashPointsState == null)
            {
                SetDashPointsModel(dashesModel);
            }
            else
            {
                UpdateDashPointsModel(dashesModel);
            }
        }

        private void SetDashPointsModel(DashPointsStateModel model)
        {
            _dashPointsState = model;
            // Takes the highest reached milestone by PointsNeeded, or Empty when none is reached.
            var milestone = model.ProgressiveMilestones
                                .OrderBy(m => m.PointsNeeded)
                                .LastOrDefault(m => m.IsReached)
                            ?? DashPointsProgressiveMilestoneModel.Empty;
            _lastOpenedMilestone = milestone;
            // A completed step shows only the collected state and skips the stars and the bar.
            if (_stepModel.Status == SagaIslandStepStatus.Completed)
            {
                View.ShowCollected();
                View.HideProgressBar();
                return;
            }
            SetStarsAmountStatic(model);
            // A negative PointsNeeded is treated as no milestone reached yet, so the step shows
            // the lock with the first (minor) bar.
            if (milestone.PointsNeeded < 0)
            {
                View.ShowLock();
                View.ShowMinorBar();
                return;
            }
            // The bar shows the next tier up from the reached milestone, while the jackpot itself
            // shows the reached tier.
            SetBarStaticState(milestone);
            // A step that is not open keeps its lock even though the bar and star count are shown.
            if (_stepModel.Status != SagaIslandStepStatus.Open)
            {
                View.ShowLock();
                return;
            }
            SetJackpotStateStatic(milestone);
        }

        private void UpdateDashPointsModel(DashPointsStateModel newDashModel)
        {
            // Both point values are clamped to their targets. For example, 450 points against an
            // old target of 300 animate from 300, which is a full bar.
            var oldTargetPoints = GetTargetPoints(_dashPointsState);
            var previousPoints = Math.Min(_dashPointsState.CurrentPoints, oldTargetPoints);

            var newTargetPoints = GetTargetPoints(newDashModel);
            var currentPoints = Math.Min(newDashModel.CurrentPoints, newTargetPoints);

            var currentOpenedMilestone = newDashModel.ProgressiveMilestones
                                             .OrderBy(m => m.PointsNeeded)
                                             .LastOrDefault(m => m.IsReached)
                                         ?? DashPointsProgressiveMilestoneModel.Empty;

            // The bar animates only when points increase; any tier change then happens in the
            // completion callback, after the fill finishes.
            if (newDashModel.CurrentPoints > _dashPointsState.CurrentPoints)
            {
                RunUpdateBarAnimation(currentPoints, previousPoints, oldTargetPoints, () =>
                {
                    UpdateStates(newDashModel, currentOpenedMilestone, newTargetPoints, currentPoints);
                });
                
            }
            // The step went from Open to Completed since the last SetData, so the collected
            // animation plays and the bar is hidden.
            if (_previousStatus == SagaIslandStepStatus.Open &&
                _stepModel.Status == SagaIslandStepStatus.Completed)
            {
                View.ShowCollectedAnim();
                View.HideProgressBar();
            }
            else if (
                _previousStatus != SagaIslandStepStatus.Open &&
                _stepModel.Status == SagaIslandStepStatus.Open &&
                (currentOpenedMilestone.PointsNeeded == _lastOpenedMilestone.PointsNeeded ||
                 (currentOpenedMilestone.PointsNeeded > _lastOpenedMilestone.PointsNeeded &&
                  newDashModel.CurrentPoints <= _dashPointsState.CurrentPoints)))
            {
                _lastOpenedMilestone = currentOpenedMilestone;
                SetJackpotStateWithAnimation(currentOpenedMilestone);
            }
            // Stored before any animation callback runs, so the next SetData compares against this
            // state and status.
            _dashPointsState = newDashModel;
            _previousStatus = _stepModel.Status;
        }


        private void SetJackpotStateStatic(DashPointsProgressiveMilestoneModel milestone)
        {
            switch (milestone.GetJackpotType())
            {
                case SagaJackpotType.Minor:
                    View.ShowMinor();
                    break;
                case SagaJackpotType.Major:
                    View.ShowMajor();
                    break;
                case SagaJackpotType.Grand:
                    View.ShowGrand();
                    break;
            }
        }

        private void SetBarStaticState(DashPointsProgressiveMilestoneModel milestone)
        {
            // Same mapping as SetBarStateWithAnimation: Minor shows the major bar, Major shows the
            // grand bar, and Grand has no further bar.
            switch (milestone.GetJackpotType())
            {
                case SagaJackpotType.Minor:
                    View.ShowMajorBar();
                    break;
                case SagaJackpotType.Major:
                    View.ShowGrandBar();
                    break;
                case SagaJackpotType.Grand:
                    View.HideProgressBar();
                    break;
            }
        }

        private void UpdateStates(
            DashPointsStateModel newDashModel,
            DashPointsProgressiveMilestoneModel currentOpenedMilestone, 
            long newTargetPoints,
            long currentPoints)
        {
            // Acts only on a tier advance: it drains the bar from the new target, switches the bar
            // tier, and reveals the jackpot only if the step is open.
            if (currentOpenedMilestone.PointsNeeded > _lastOpenedMilestone.PointsNeeded)
            {
                RunDecreaseAnimation(newDashModel, newTargetPoints, currentPoints);
                SetBarStateWithAnimation(currentOpenedMilestone);
                if (_stepModel.Status == SagaIslandStepStatus.Open)
                {
                    _lastOpenedMilestone = currentOpenedMilestone;
                    SetJackpotStateWithAnimation(currentOpenedMilestone);
                }
            }
        }

        private void SetJackpotStateWithAnimation(DashPointsProgressiveMilestoneModel milestone)
        {
            switch (milestone.GetJackpotType())
            {
                case SagaJackpotType.Minor:
                    View.ShowMinorAnim();
                    break;
                case SagaJackpotType.Major:
                    View.ShowMajorAnim();
                    break;
                case SagaJackpotType.Grand:
                    View.ShowGrandAnim();
                    break;
            }
        }

        private void SetBarStateWithAnimation(DashPointsProgressiveMilestoneModel milestone)
        {
            switch (milestone.GetJackpotType())
            {
                case SagaJackpotType.Minor:
                    View.ShowMajorBarAnim();
                    break;
                case SagaJackpotType.Major:
                    View.ShowGrandBarAnim();
                    break;
                case SagaJackpotType.Grand:
                    View.HideProgressBarAnim();
                    break;
            }
        }

        private void SetStarsAmountStatic(DashPointsStateModel newModel)
        {
            // For example, 450 points with a target of 300 become 300, giving the text "300/300"
            // and a progress of 1.
            var targetPoints = GetTargetPoints(newModel);
            var currentPoints = Math.Min(newModel.CurrentPoints, targetPoints);
            var text = $"{currentPoints}/{targetPoints}";
            View.SetStarsAmount(text);

            View.SetBarProgress((float)currentPoints / targetPoints);
        }

        /// <summary>
        /// Returns the lowest unreached milestone's PointsNeeded. With milestones 100 (reached),
        /// 300 and 600, the result is 300; when all are reached, it returns the highest, 600.
        /// </summary>
        private static long GetTargetPoints(DashPointsStateModel newModel)
        {
            var target = newModel.ProgressiveMilestones
                .OrderBy(m => m.PointsNeeded)
                .FirstOrDefault(m => !m.IsReached) ?? DashPointsProgressiveMilestoneModel.Empty;

            if (target != DashPointsProgressiveMilestoneModel.Empty)
            {
                return target.PointsNeeded;
            }
            // MaxBy on an empty list would have no element; the SetData guard keeps empty lists
            // from reaching here.
            return newModel.ProgressiveMilestones.MaxBy(m => m.PointsNeeded).PointsNeeded;
        }

        private void RunUpdateBarAnimation(long currentPoints, long previousPoints, long oldTargetPoints, Action onDone)
        {
            // Interpolates from the previous points up to the new points capped at the old target.
            // Each step updates the bar, the "current/target" text and the progress sound, and
            // onDone then runs UpdateStates.
            _valueAnimator.LinearInterpolationWithDone(AnimationDuration,
                previousPoints,
                System.Math.Min(currentPoints, oldTargetPoints),
                current =>
                {
                    View.SetBarProgress(current/oldTargetPoints);
                    var text = ((int)current) + "/" + oldTargetPoints;
                    View.SetStarsAmount(text);
                    View.PlayProgressUpdateSound();
                }, 
                null,
                onDone);
        }

        private void RunDecreaseAnimation(
            DashPointsStateModel newModel,
            long newTargetPoints,
            long currentPoints)
        {
            // Interpolates from the new target down to the current points, so the bar starts full
            // and settles at current/newTarget; the final text is set once the drain is done.
            _decreaseAnimator.LinearInterpolationWithDone(
                AnimationDuration,
                newTargetPoints,
                currentPoints,
                current =>
                {
                    View.SetBarProgress(current/newTargetPoints);
                },
                null,
                () =>
                {
                    SetStarsAmountStatic(newModel);
                }
            );
        }

        /// <summary>
        /// Jackpot steps show dash points rather than step stars, and they have no index or status
        /// color, so both hooks do nothing.
        /// </summary>
        public override void SetStarProgress() { }

        public override void ConfigureStepStatusAndIndex() { }

        protected override void OnViewDispose()
        {
            // Both animators are owned by this presenter and are released with the view.
            _valueAnimator.Dispose();
            _decreaseAnimator.Dispose();
            base.OnViewDispose();
        }
    }
}
