/*
 * Drives the room progress view. SetProgress sets the bar's maximum and value at once, while
 * UpdateProgress resets the bar to the model's previous value and then animates it to the current
 * progress. The animator is created once per presenter, is ticked by the view container's frame
 * pulse and writes each animated value into the view.
 */
using Monosyne.Ext;
using SF.Common.UI.Progress;
using SF.Common.UI.Controls.V3.Factory;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SocialLift.Api.Models.RoomProgress;
using BRITEVEX.SocialLift.Room.Progress.View;

namespace BRITEVEX.SocialLift.Room.Progress.Presenter
{
    public class SocialRoomProgressPresenter : PresenterBase<SocialRoomProgressView>
    {
        /// <summary>
        /// Passed to the animator as the length of every update animation.
        /// </summary>
        private const int ProgressUpdateDuration = 500;
        private readonly IProgressAnimator _progressAnimator;

        public SocialRoomProgressPresenter(PresenterParameters parameters,
            IProgressAnimatorFactory progressAnimatorFactory)
            : base(parameters)
        {
            _progressAnimator = progressAnimatorFactory.Create(ViewContainer.GetFramePulse(), 0, value =>
            {
                View.SetProgressValue((float) value);
            });
        }

        public void UpdateProgress(SocialLiftRoomProgressModel progressModel)
        {
            // Snapping to the previous value first makes each animation start from that point. For
            // example, with size 10 and a move from 3 to 7, the bar shows 3 and then grows to 7.
            SetProgress(progressModel.Size, progressModel.PreviousValue);
            _progressAnimator.Animate(progressModel.PreviousValue, progressModel.CurrentProgress,
                ProgressUpdateDuration);
        }

        public void SetProgress(int size, int initialValue = 0)
        {
            View.SetProgressSize(size);
            View.SetProgressValue(initialValue);
        }
    }
}
