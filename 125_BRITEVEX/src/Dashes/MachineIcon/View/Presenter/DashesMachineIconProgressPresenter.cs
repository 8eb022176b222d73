/*
 * Maps a progress snapshot onto the machine icon's visual state. UpdateProgress first applies the
 * gift image, then picks one of three cases. No data shows the all-completed state with the done
 * text. No progress sets the bar directly in the static state. Otherwise the bar animates in the
 * active state and ends on the claim text or a spin text. Icon clicks from the view are raised
 * again as this presenter's IconClicked.
 */
using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne.Ext;
using SF.Common.UI.Controls.V3.Factory;
using SF.Common.View.Customization;
using BRITEVEX.ChallengeRules.API;
using BRITEVEX.Dashes.Common.Data;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.MachineIcon.View.Presenter
{
    public class DashesMachineIconProgressPresenter : PresenterBase<IDashesMachineIconProgress>
    {
        /// <summary>
        /// Animation length scales with distance: going from 30 to 45 percent takes 15 × 20 = 300
        /// ms.
        /// </summary>
        private const float UpdateTimePerPercentMs = 20f;
        private readonly IAnimatorFactory _animatorFactory;
        public event Action IconClicked = () => { };

        public DashesMachineIconProgressPresenter([NotNull] PresenterParameters parameters, IAnimatorFactory animatorFactory) : base(parameters)
        {
            _animatorFactory = animatorFactory;
            View.IconClicked += OnIconClicked;
        }


        public async Task UpdateProgress(ProgressUpdateData dataUpdate, MissionType missionType)
        {
            TryCustomize(dataUpdate.IconStream, missionType);
            if (dataUpdate.Progress.HasNoData)
            {
                View.SwitchAllCompletedState();
                View.ShowTextNode(DashesMachineIcon.DoneTextNode);
            }
            else if (dataUpdate.Progress.HasProgress == false)
            {
                SetProgress(dataUpdate.Progress.Percentage);
                View.SwitchStaticState();
                SetupTextForActiveState(dataUpdate.Progress);
            }
            else
            {
                await ProcessUpdatableState(dataUpdate.Progress);
            }
        }

        private async Task ProcessUpdatableState(ChallengeRulesModel progress)
        {
            View.SwitchActiveState();

            await TryRunProgress(progress.Percentage);

            // Checked only after the animation finishes, so the claim state appears once the bar
            // has arrived.
            if (progress.HasMaxProgress)
            {
                View.SwitchCompletedState();
                View.ShowTextNode(DashesMachineIcon.ClaimTextNode);
            }
            else
            {
                SetupTextForActiveState(progress);
            }
        }

        private void SetupTextForActiveState(ChallengeRulesModel progress)
        {
            // With spin limits, the remaining spin count is written into the limit text before it
            // is shown.
            if (progress.HasLimits)
            {
                View.SetSpinLimit(progress.SpinsLeft.ToString());
                View.ShowTextNode(DashesMachineIcon.SpinLimitTextNode);
            }
            else
            {
                View.ShowTextNode(DashesMachineIcon.SpinTextNode);
            }
        }

        private async Task TryRunProgress(int progress)
        {
            var currentProgress = View.CurrentProgress;
            // Equal values skip creating an animator, so a repeated identical snapshot triggers no
            // animation.
            if (currentProgress == progress)
            {
                return;
            }

            var framePulse = ViewContainer.GetFramePulse();
            using (var animator = _animatorFactory.Create(framePulse))
            {
                // A decrease restarts the bar from 0 instead of running backwards. Going from 80
                // to 20 animates 0 to 20 over 400 ms.
                var startProgress = currentProgress > progress ? 0 : currentProgress;
                var animationTime = Math.Abs(progress - startProgress) * UpdateTimePerPercentMs;
                await animator.LinearInterpolationAsync(animationTime, startProgress, progress, SetProgress);
            }
        }

        private void SetProgress(long progress)
        {
            View.SetProgress((int) progress);
        }

        private void TryCustomize(System.IO.Stream stream, MissionType missionType)
        {
            if (stream != null)
            {
                // The stream's image is added under IconContainer before the gift state machine
                // switches to the dynamic image that displays it.
                stream.AddCustomImage(View.IconContainer, Monosyne.Components.ComponentRemoveMode.Recursive);
                View.WithCustomImage();
            }
            else
            {
                if (missionType == MissionType.Super)
                {
                    View.WithSuperGiftImage();
                }
                else
                {
                    View.WithRegularGiftImage();
                }
            }
        }

        private void OnIconClicked()
        {
            IconClicked();
        }
        
        protected override void OnViewDispose()
        {
            View.IconClicked -= OnIconClicked;
            base.OnViewDispose();
        }
    }
}
