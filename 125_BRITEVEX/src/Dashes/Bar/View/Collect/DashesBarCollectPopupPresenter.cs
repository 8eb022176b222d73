/*
 * Collect-popup presenter for the DashesBar sub-feature. Its first and fourth collect steps do
 * nothing, and its third is inherited. The second step shows the background and milestone title,
 * hides the button, and hides the title after a fixed delay.
 */
using SF.Common;
using SF.Common.Time;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.View.Collect;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Dashes.Bar.View.Collect
{
    public class DashesBarCollectPopupPresenter : DashesFeatureCollectPopupPresenterBase
    {
        /// <summary>
        /// Time in milliseconds the milestone title stays visible before it is hidden.
        /// </summary>
        private const int MilestoneReachedAnimationDelayMs = 2000;

        public DashesBarCollectPopupPresenter([JetBrains.Annotations.NotNull] IDelayWrapper delayWrapper) : base(delayWrapper)
        {
        }

        public override DashesSubFeatureType SupportedFeature => DashesSubFeatureType.DashesBar;

        protected override Task RunFirstCollectStep()
        {
            return Task.CompletedTask;
        }

        protected override async Task RunSecondCollectStep()
        {
            Popup.ShowBackground();
            Popup.HideButton();
            Popup.ShowMilestoneTitle();
            // The delay is given CancellationToken.None, so it always runs the full 2000 ms. Token
            // is passed only to the Then continuation that hides the title.
            await DelayWrapper.Delay(MilestoneReachedAnimationDelayMs, CancellationToken.None)
                .Then(() => Popup.HideTitle(), Token);
        }

        protected override Task RunFourthCollectStep()
        {
            return Task.CompletedTask;
        }
    }
}
