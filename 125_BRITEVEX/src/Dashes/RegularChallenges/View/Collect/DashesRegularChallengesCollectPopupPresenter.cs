/*
 * Runs the collect popup for a finished regular challenge dash and, where there is one, shows the
 * next challenge. Init starts fetching the next challenge's description without awaiting it, and
 * RunFourthCollectStep awaits that stored task later. On the last dash the description comes from
 * the super challenges feature through an event bus request. Otherwise it comes from the first
 * progress-supporting challenge in storage, run through a prepare command. The second step picks
 * the title from the dash index. The fourth step shows the next-dash panel only when the
 * description is non-empty.
 */
namespace BRITEVEX.Dashes.RegularChallenges.View.Collect
{
    using Api.Challenges.Model;
    using AutofacExtensions.Factories;
    using Command;
    using Common;
    using Common.View.Collect;
    using Contracts;
    using EventBus;
    using EventBus.Events.Data;
    using EventBus.Extensions;
    using Monosyne.Utils;
    using SF.Common;
    using SF.Common.Time;
    using BRITEVEX.Dashes.RegularChallenges.Service;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    public class DashesRegularChallengesCollectPopupPresenter : DashesFeatureCollectPopupPresenterBase
    {
        /// <summary>
        /// Pause in milliseconds between the check-mark step and showing the second step's title
        /// and button.
        /// </summary>
        private const int AnimationTimeoutMs = 50;
        private readonly ICommandFactory _commandFactory;
        private readonly IDashesRegularChallengesService _regularChallengesService;
        private readonly IEventBusPublisher _eventBusPublisher;

        /// <summary>
        /// Starts as a completed empty result, so if RunFourthCollectStep runs before Init replaces
        /// this task, it simply skips the last step.
        /// </summary>
        private Task<string> _challengeTask = Task.FromResult(string.Empty);

        public DashesRegularChallengesCollectPopupPresenter(
            ICommandFactory commandFactory,
            IDashesRegularChallengesService regularChallengesService,
            IEventBusPublisher eventBusPublisher,
            IDelayWrapper delayWrapper) : base(delayWrapper)
        {
            _commandFactory = commandFactory;
            _regularChallengesService = regularChallengesService;
            _eventBusPublisher = eventBusPublisher;
        }

        /// <summary>
        /// True when the current dash index equals the total, for example dash 5 of 5; this
        /// switches both the description source and the title.
        /// </summary>
        private bool IsLastChallenge => Parameters.CurrentDash == Parameters.TotalDashes;

        protected override void Init()
        {
            _challengeTask = GetNewChallenge();
        }

        private async Task<string> GetNewChallenge()
        {
            if (IsLastChallenge)
            {
                // A null response gives an empty description rather than an exception, so the last
                // step is skipped.
                return (await _eventBusPublisher
                    .PublishRequestSafe<CurrentChallengeData>(
                        "BRITEVEX.Dashes.SuperChallenges",
                        "GetCurrentChallenge",
                        UnitSerializable.Nothing,
                        Token))?
                    .Description ?? string.Empty;
            }

            // Takes the first challenge that supports progress; if there is none, the result is
            // empty and the next-dash panel is not shown.
            var challenge = _regularChallengesService.ChallengesStorage.Challenges.FirstOrDefault(c => c.SupportProgress);

            if (challenge == null)
            {
                return string.Empty;
            }

            return (await _commandFactory.Get<DashesRegularChallengePrepareAchievementCommand>()
                .Execute(challenge, Token))
                .Description;
        }

        public override DashesSubFeatureType SupportedFeature => DashesSubFeatureType.DashesRegularChallenges;

        protected override Task RunFirstCollectStep()
        {
            return Popup.ShowAnimatedCheckMark();
        }

        protected override async Task RunSecondCollectStep()
        {
            await DelayWrapper.Delay(AnimationTimeoutMs);

            SetSecondStepTitle();
            Popup.ShowContinueButton();
            Popup.ShowBackground();

            // The button and the title are hidden in that order, each only after the previous step
            // completes, and both use the popup's token.
            await WaitButtonClicked()
                .Then(() => Popup.HideButton(), Token)
                .Then(() => Popup.HideTitle(), Token);
        }

        private void SetSecondStepTitle()
        {
            var actions = new Dictionary<int, Action>
            {
                {1, Popup.AsFirstDash},
                {2, Popup.AsSecondDash},
                {3, Popup.AsThirdDash},
                {4, Popup.AsFourthDash},
                {5, Popup.AsFifthDash},
                {6, Popup.AsSixthDash}
            };

            // The last-dash check runs before the index lookup, so dash 6 of 6 shows the
            // all-completed title and not the sixth-dash one.
            if (IsLastChallenge)
            {
                Popup.AsAllCompleted();
                return;
            }

            // Dashes 1 to 6 have their own titles; any other index, for example 7 of 9, falls back
            // to the generic dash-completed title.
            if (actions.ContainsKey(Parameters.CurrentDash))
            {
                actions[Parameters.CurrentDash]();
            }
            else
            {
                Popup.AsDashCompleted();
            }
        }

        protected override async Task RunFourthCollectStep()
        {
            // Waits for the description fetch started in Init, then passes its result to
            // TryShowLastStep.
            await _challengeTask.Then(TryShowLastStep, Token);
        }

        private async Task<Monosyne.Unit> TryShowLastStep(string challenge)
        {
            if (String.IsNullOrEmpty(challenge))
            {
                return Monosyne.Unit.Nothing;
            }

            Popup.SetNextDashDescription(challenge);
            // The flag lets the popup show a different next-dash type after the final regular
            // dash.
            Popup.ShowNextDashType(IsLastChallenge);
            Popup.EnableAutoClose();
            Popup.ShowContinueButton();
            Popup.ShowBackground();

            await WaitButtonClicked();

            return Monosyne.Unit.Nothing;
        }
    }
}
