/*
 * Shows a jackpot eligibility level as a comma-separated number beside the progress bar it
 * inherits, and turns the animated progress update into a no-op that completes at once.
 */
using Jackpot.Shared.ViewModels.Progress;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using BRITEVEX.Jackpot.API.Dto;
using Core.Utils;
using System.Threading.Tasks;

namespace BRITEVEX.Jackpot.UI
{
    public class JackpotEligibilityProgress : JackpotProgress
    {
        private readonly BitmapTextNode _levelText;

        /// <summary>
        /// Passing null for the points text is workable only because the base reads that field in
        /// AnimateProgressBar alone, which this class overrides.
        /// </summary>
        public JackpotEligibilityProgress(ProgressBarNode progressBar, BitmapTextNode progressText, BitmapTextNode levelText) : base(progressBar, progressText, null)
        {
            _levelText = levelText;
        }

        public void SetLevel(int level)
        {
            _levelText.TextLineRenderer.Text = level.ToCommaSeparatedString();
        }

        public override Task AnimateProgressBar(JackpotProgressionInfoModel progressionInfo, double points)
        {
            return TaskUtils.CompletedTask;
        }
    }
}
