/*
 * Runs the content stage of the album tutorial. On initialize it asks the interactor whether the
 * intro video may be shown for the current context, optionally plays the video child presenter,
 * then opens the screens child presenter and completes once that child finishes. Both
 * continuations are tied to DisposeToken, so disposing this presenter stops the chain.
 * OnInitialize returns at once rather than waiting for the chain.
 */
using SF.Common;
using System.Threading.Tasks;
using BRITEVEX.Analytics;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.API;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Interactor;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Presenter
{
    internal class TutorialContentPresenter : PresenterBase
    {
        private readonly ITutorialContentInteractor _interactor;
        private readonly IGalleryTutorialContext _tutorialContext;
        private readonly SlotomaniaAnalytics _analytics;

        public TutorialContentPresenter(IGalleryTutorialContext tutorialContext, ITutorialContentInteractor interactor, SlotomaniaAnalytics analytics)
        {
            _tutorialContext = tutorialContext;
            _analytics = analytics;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            var shouldPlayVideo = _interactor.IsVideoAvailableToBeShown(_tutorialContext);
            // When withVideo is false the returned task is already complete, so the screens start
            // immediately.
            ShowTutorialVideo(shouldPlayVideo).Then(ShowTutorialScreens, DisposeToken);
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        private async Task ShowTutorialVideo(bool withVideo)
        {
            if (!withVideo)
            {
                return;
            }

            // The start and close analytics events bracket the awaited video presenter, so the
            // close event is sent only after that child finishes.
            _analytics.TrackStartIntroVideo();
            await AddChild<TutorialVideoPresenter>().Observe();
            _analytics.TrackCloseIntroVideo();
        }

        private void ShowTutorialScreens()
        {
            AddChild<TutorialScreensPresenter>().Observe().Then(Complete, DisposeToken);
        }
    }
}
