/*
 * Loading stage presenter whose result is whether the tutorial assets loaded. It shows the
 * overlay, runs the loading interactor with the album and iteration from the shared context, and
 * completes with the interactor's boolean. DisposeToken goes both to the load and to the
 * continuation, so disposing the presenter cancels loading and skips Complete.
 */
using System.Threading.Tasks;
using SF.Common;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.API;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Loading.Interactor;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Loading.Presenter
{
    internal class TutorialLoadingPresenter : PresenterBase<bool>
    {
        private readonly ITutorialAssetsLoadingInteractor _interactor;
        private readonly IOverlay _overlay;
        private readonly IGalleryTutorialContext _tutorialContext;

        public TutorialLoadingPresenter(
            ITutorialAssetsLoadingInteractor interactor,
            IOverlay overlay,
            IGalleryTutorialContext tutorialContext)
        {
            _interactor = interactor;
            _overlay = overlay;
            _tutorialContext = tutorialContext;
        }

        protected override Task OnInitialize()
        {
            _overlay.ShowOverlay();
            Observable
                .FromAsync(() => _interactor.LoadAssets(_tutorialContext.AlbumId, _tutorialContext.Iteration, DisposeToken))
                .Then(Complete, DisposeToken);
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }
    }
}
