/*
 * Drives a progress bar and its percentage label from a model holding the current progress and the
 * level's lower and upper boundaries. SetProgress jumps straight to the value, while
 * AnimateProgressBar adds a reward, shows the reward as points text and animates both bar and
 * label. Both paths convert raw progress into a floored percentage through
 * GetProgressInPercentage.
 */
using Jackpot.Shared.ViewModels.Progress;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Jackpot.API.Dto;
using System.Threading.Tasks;

namespace BRITEVEX.Jackpot.UI
{
    public class JackpotProgress
    {
        private readonly ProgressBarNode _progressBar;
        private readonly BitmapTextNode _progressText;
        private readonly MultilineBitmapTextNode _pointsText;

        private const int ProgressDuration = 5000;
        private const int MaxProgressValue = 100;

        public JackpotProgress(ProgressBarNode progressBar,  BitmapTextNode progressText, MultilineBitmapTextNode pointsText)
        {
            _progressBar = progressBar;
            _progressText = progressText;
            _pointsText = pointsText;
        }

        /// <summary>
        /// Not clamped, so progress outside the level's boundaries shows below 0 or above 100.
        /// </summary>
        public void SetProgress(JackpotProgressionInfoModel progressionInfo)
        {
            float progress = GetProgress(progressionInfo);

            _progressBar.Numeric.SetValues(0, progress, MaxProgressValue);
            _progressText.TextLineRenderer.Text = progress.ToString();
        }

        public virtual Task AnimateProgressBar(JackpotProgressionInfoModel progressionInfo, double points)
        {
            _pointsText.TextRenderer.Text = points.ToCommaSeparatedString();
            // Only the upper bound is clamped to 100; the reward is added to the model's progress
            // before the percentage is computed.
            float progress = System.Math.Min(GetProgress(progressionInfo, points), MaxProgressValue);

            // Animates from the bar's current value, so a prior SetProgress sets the starting
            // point.
            var progressBarValueAction = _progressBar.GetAnimateProgressBarValueAction(_progressBar.Numeric.Value, progress, ProgressDuration);
            var progressTextAction = _progressText.GetAnimateLongValueAction(((long)progress), ProgressDuration);
            // The returned task finishes only when both the bar and the label animations have
            // finished.
            return Task.WhenAll(_progressBar.StartActionAsync(progressBarValueAction), _progressText.StartActionAsync(progressTextAction));
        }

        private float GetProgress(JackpotProgressionInfoModel progressionInfo)
        {
            return GetProgressInPercentage(progressionInfo, progressionInfo.Progress);
        }

        private float GetProgress(JackpotProgressionInfoModel progressionInfo, double reward)
        {
            return GetProgressInPercentage(progressionInfo, progressionInfo.Progress + reward);
        }

        /// <summary>
        /// Example: lower 1000, upper 2000, progress 1500 gives range 1000, (500 / 1000) * 100 =
        /// 50; 1999 gives 99.9, floored to 99.
        /// </summary>
        private float GetProgressInPercentage(JackpotProgressionInfoModel progressionInfo, double progress)
        {
            long range = progressionInfo.LevelUpperBoundary - progressionInfo.LevelLowerBoundary;

            return (float)System.Math.Floor(((progress - progressionInfo.LevelLowerBoundary) / range) * 100);
        }
    }
}
