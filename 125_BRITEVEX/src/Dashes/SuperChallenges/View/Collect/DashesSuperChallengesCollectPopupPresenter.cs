/*
 * Drives the super challenge collect popup through the base class's step sequence. Init starts
 * fetching the next challenge's description in the background. The first step plays a check mark,
 * and the second shows the title and continue button and waits for a click. The fourth waits for
 * the fetched description and, if there is one, shows it as the next dash with its own continue
 * button.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Time;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.View.Collect;
using BRITEVEX.Dashes.SuperChallenges.Command;

namespace BRITEVEX.Dashes.SuperChallenges.View.Collect
{
    public class DashesSuperChallengesCollectPopupPresenter : DashesFeatureCollectPopupPresenterBase
    {
        private const int AnimationTimeoutMs = 50;
        
        private readonly ICommandFactory _commandFactory;

        public DashesSuperChallengesCollectPopupPresenter(ICommandFactory commandFactory,
            IDelayWrapper delayWrapper) : base(delayWrapper)
        {
            _commandFactory = commandFactory;
        }

        public override DashesSubFeatureType SupportedFeature => DashesSubFeatureType.DashesSuperChallenges;

        /// <summary>
        /// Starts as a completed empty-string task, so the fourth step simply skips its screen if
        /// Init never replaced it.
        /// </summary>
        private Task<string> _challengeTask = Task.FromResult(string.Empty);

        protected override void Init()
        {
            Popup.WithSpecialBackground();
            _challengeTask = GetNewChallenge();
        }

        private async Task<string> GetNewChallenge()
        {
            var challenge = await _commandFactory.Get<DashesSuperChallengeGetInfoCommand>().Execute(Token);
            return challenge.Description;
        }

        protected override Task RunFirstCollectStep()
        {
            return Popup.ShowAnimatedCheckMark();
        }

        protected override async Task RunSecondCollectStep()
        {  
            await DelayWrapper.Delay(AnimationTimeoutMs); // This is needed to play the checkmark animation
            Popup.ShowSuperDashTitle();
            Popup.ShowBackground();
            Popup.ShowContinueButton();
            
            // The button is hidden only after the click, and then the title, in that order, each
            // tied to the presenter token.
            await WaitButtonClicked()
                .Then(() => Popup.HideButton(), Token)
                .Then(() => Popup.HideTitle(), Token);
        }

        protected override async Task RunFourthCollectStep()
        {
            await _challengeTask.Then(TryShowLastStep, Token);
        }

        private async Task<Unit> TryShowLastStep(string challenge)
        {
            // A null or empty description leaves nothing to announce, so the final screen is
            // skipped.
            if (string.IsNullOrEmpty(challenge))
            {
                return Unit.Nothing;
            }
            
            Popup.SetNextDashDescription(challenge);
            Popup.ShowNextDashType(true);
            Popup.EnableAutoClose();
            Popup.ShowContinueButton();
            Popup.ShowBackground();

            await WaitButtonClicked();

            return Unit.Nothing;
        }
    }
}
