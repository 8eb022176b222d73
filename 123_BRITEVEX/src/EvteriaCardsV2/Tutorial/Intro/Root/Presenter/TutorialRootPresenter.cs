/*
 * Top-level presenter for the whole tutorial flow. It checks availability, runs the loading child,
 * runs the content child while holding a locked view context, records the finish for intro
 * tutorials, and then completes. Non-intro tutorials skip the availability check and the finish
 * step. An exception anywhere in the chain is handled by completing the root without rethrowing.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils.Observing;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.API;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Loading.Presenter;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Root.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Presenter;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Root.Presenter
{
    internal class TutorialRootPresenter : PresentationRoot
    {
        private readonly IViewContext _viewContext;
        private readonly IGalleryTutorialContext _tutorialContext;
        private readonly IIntroTutorialInteractor _introInteractor;

        public TutorialRootPresenter(IGalleryTutorialContext context,  IIntroTutorialInteractor introTutorialInteractor)
        {
            _viewContext = context.ViewContext;
            _tutorialContext = context;
            _introInteractor = introTutorialInteractor;
        }

        protected override async Task OnInitialize()
        {
            // The flow is skipped when the check fails or when the presenter has already completed
            // while the check was awaited.
            if (await CheckAvailability() && !Completed)
            {
                // Start gets the loading result. Start returns normally even when loading failed,
                // so Finish still runs and an intro is marked finished even if no content was
                // shown.
                await LoadAssets()
                    .Then(Start)
                    .Then(Finish)
                    .Then(Complete)
                    .Catch(OnException, DisposeToken);
            }
            else
            {
                Complete();
            }
        }

        protected override void OnDispose()
        {
        }

        private Task<bool> CheckAvailability()
        {
            if (!_tutorialContext.IsIntro)
            {
                return Task.FromResult(true);
            }

            return _introInteractor.IsAvailable(_tutorialContext.AlbumId, _tutorialContext.Iteration);
        }

        private Task<bool> LoadAssets()
        {
            return
                AddChild<TutorialLoadingPresenter>()
                    .ObserveWithResult();
        }

        /// <summary>
        /// Without loaded assets the content child is never created.
        /// </summary>
        private async Task<Unit> Start(bool assetsLoaded)
        {
            if (!assetsLoaded)
            {
                return Unit.Nothing;
            }

            // The lock is held for the content child's whole lifetime and released by the using
            // block when the child finishes or throws.
            using (var childViewContext = await _viewContext.Lock(DisposeToken))
            {
                await AddChild<TutorialContentPresenter>(b =>
                    {
                        // ExternallyOwned stops the child container from disposing the lock, which
                        // the using block owns.
                        b.RegisterInstance(childViewContext).ExternallyOwned();
                    }
                ).Observe();
            }

            return Unit.Nothing;
        }

        private async Task<Unit> Finish()
        {
            if (!_tutorialContext.IsIntro)
            {
                return Unit.Nothing;
            }

            await _introInteractor.FinishTutorial(_tutorialContext.AlbumId, _tutorialContext.Iteration);
            return Unit.Nothing;
        }

        /// <summary>
        /// Completing here ends the root even after a failure, so its parent is not left waiting.
        /// </summary>
        private Task<Unit> OnException(Exception e)
        {
            Complete();
            return Task.FromResult(Unit.Nothing);
        }
    }
}
