/*
 * Shows the mission progress as a percentage label and an animated bar. InitProgress must run
 * first; it stores the goal, creates the animator and sets the initial text and bar value. Later
 * updates arrive from the progress provider and are clamped to the goal. The label jumps to the
 * new percentage while the bar animates from the previous value over a fixed time. Relative values
 * and percentages come from ProgressCalculator, and the animator is given a callback that
 * publishes "ProgressUpdatedOnPanel" on the event bus.
 */
using System;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.UI.Controls.V3.Factory;
using SF.Common.UI.Progress;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.StoriesMissions.Presenter.ViewContract;
using BRITEVEX.StoriesMissions.Provider.Progress;
using BRITEVEX.StoriesMissions.Utils;

namespace BRITEVEX.StoriesMissions.Presenter {
    public class StoriesMissionPanelProgressPresenter : PresenterBase<IStoriesMissionProgressView> {
        /// <summary>
        /// Formats the percentage from ProgressCalculator, so 40 becomes "40%".
        /// </summary>
        public const string ProgressTemplateString = "{0}%";

        private const float ProgressAnimationTimeMs = 500f;

        private readonly IProgressAnimatorFactory _progressAnimatorFactory;
        private readonly IStoriesMissionProgressProvider _progressProvider;
        private readonly IEventBusService _eventBusService;

        private IProgressAnimator _progressAnimator;
        private int _progressSize;
        private int _currentProgress;

        public StoriesMissionPanelProgressPresenter(PresenterParameters parameters,
            IProgressAnimatorFactory progressAnimatorFactory,
            IStoriesMissionProgressProvider progressProvider,
            IEventBusService eventBusService) : base(parameters) {
            _progressAnimatorFactory = progressAnimatorFactory;
            _progressProvider = progressProvider;
            _eventBusService = eventBusService;
            // Subscribed in the constructor, so updates can arrive before InitProgress;
            // UpdateProgress ignores them while the goal is still 0.
            _progressProvider.ProgressUpdated += UpdateProgress;
        }

        public void InitProgress(int initialProgress, int goal) {
            _progressSize = goal;
            _currentProgress = initialProgress;
            var formattedInitProgress = GetProgressFormattedValue(initialProgress);
            // The animator calls SetProgressValue with each animated value, and
            // SendProgressUpdatedNotification is handed to it as a callback.
            _progressAnimator = _progressAnimatorFactory.Create(ViewContainer.GetFramePulse(),
                formattedInitProgress, SetProgressValue, null, SendProgressUpdatedNotification);
            // Text and bar are set directly here, so the first value appears without animation.
            SetProgressString(initialProgress);
            SetProgressValue(formattedInitProgress);
        }

        private void UpdateProgress(int newProgress, int progressStep) {
            // A goal of 0 also means InitProgress has not run and the animator does not exist yet.
            if (_progressSize == 0) {
                return;
            }
            // With a goal of 200 a reported 250 is shown as 200, and that clamped value becomes
            // the start of the next animation.
            var progress = Math.Min(newProgress, _progressSize);
            SetProgressString(progress);
            _progressAnimator.Animate(GetProgressFormattedValue(_currentProgress), GetProgressFormattedValue(progress), ProgressAnimationTimeMs);
            _currentProgress = progress;
        }

        protected override void OnViewDispose() {
            // Assumes InitProgress ran, since the animator is created there.
            _progressAnimator.Dispose();
            _progressProvider.ProgressUpdated -= UpdateProgress;
            base.OnViewDispose();
        }
        
        private void SetProgressString(int progress) {
            View.SetProgressText(GetProgressString(progress));
        }

        private void SetProgressValue(double progress) {
            View.SetProgressValue((float)progress);
        }

        private string GetProgressString(int progress) {
            return string.Format(ProgressTemplateString, ProgressCalculator.GetRelativeProgressPercentage(progress, _progressSize));
        }

        private double GetProgressFormattedValue(int progress) {
            return ProgressCalculator.GetRelativeProgressValue(progress, _progressSize);
        }

        private void SendProgressUpdatedNotification() {
            _eventBusService.PublishSimple("BRITEVEX.StoriesMissions", "ProgressUpdatedOnPanel");
        }
    }
}
