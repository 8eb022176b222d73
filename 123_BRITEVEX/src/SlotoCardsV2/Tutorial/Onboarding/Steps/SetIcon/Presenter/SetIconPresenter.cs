/*
 * Presenter for the set icon step, run as a chain of stages. It waits an optional delay, then
 * shows SetIconStepView with the step data through the tutorial handler, then raises the gallery's
 * OpenFirstSet event and completes. Each stage starts only after the previous one resolves, and
 * every link is bound to DisposeToken.
 */
using System;
using System.Threading.Tasks;
using Facebook.Common;
using JetBrains.Annotations;
using Lsl.Scene.UI;
using SF.Common;
using SF.Common.Time;
using BRITEVEX.SlotoCardsV2.Album.Root.Interactor;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.API;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Presenter;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIcon.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIcon.View;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIcon.Presenter
{
    internal class SetIconPresenter : OnboardingBasePresenter
    {
        [NotNull]
        private readonly SetIconStepData _data;
        [NotNull]
        private readonly IDelayWrapper _delayWrapper;
        [NotNull]
        private readonly IGalleryEventAggregator _galleryEventAggregator;

        public SetIconPresenter(
            [NotNull] IOnboardingTutorialHandlerProvider tutorialHandlerProvider,
            [NotNull] SetIconStepData data,
            [NotNull] IDelayWrapper delayWrapper,
            [NotNull] IGalleryEventAggregator galleryEventAggregator)
            : base(tutorialHandlerProvider)
        {
            _data = data;
            _delayWrapper = delayWrapper;
            _galleryEventAggregator = galleryEventAggregator;
        }

        /// <inheritdoc />
        protected override async Task OnInitialize()
        {
            // FromAsync makes the delay the first stage, so the Then continuations can follow it.
            await Observable.FromAsync(DelayBeforeAlbumOpening)
                .Then(() =>
                {
                    return TutorialHandlerProvider.TutorailHandler.ShowStepWithData<SetIconStepView, SetIconStepData>(
                        OnboardingTutorialStepNames.SetIcon, 1, _data, DisposeToken);
                }, DisposeToken)
                .Then(OpenFirstSet, DisposeToken)
                .Then(Complete, DisposeToken);
        }

        [NotNull]
        private async Task<Unit> DelayBeforeAlbumOpening()
        {
            // The 800 delay, in the wrapper's units, applies only when OnboardingStep.Execute
            // marked the step as not sequenced. Sequenced runs go straight to showing the view.
            if (!_data.IsSequenced)
            {
                await _delayWrapper.Delay(800);
            }
            
            return Unit.Nothing;
        }

        [NotNull]
        private Task<Unit> OpenFirstSet()
        {
            // This is raised only after the show task resolves, so the first set opens once the
            // tutorial step is done.
            _galleryEventAggregator.OpenFirstSet.Raise();

            return Task.FromResult(Unit.Nothing);
        }
    }
}
