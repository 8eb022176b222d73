/*
 * Shows a popup for each stored regular completed album, one after another, and then completes.
 * OnInitialize starts ProcessCompletedAlbums without awaiting it. That loop reads a snapshot of
 * albums from the interactor and awaits each AlbumCompletedPopupPresenter child before it opens
 * the next one.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Navigation;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Router.Interactor;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Single.Presenter;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Router
{
    internal class AlbumCompletedRegularRouter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AlbumCompletedRegularRouter));

        private readonly IAlbumCompletedRegularRouterInteractor _interactor;

        public AlbumCompletedRegularRouter(IAlbumCompletedRegularRouterInteractor interactor)
        {
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            // Complete is wired to both the normal and the exception path, so the router completes
            // whether the loop finishes or throws.
            Observable
                .FromAsync(() => ProcessCompletedAlbums())
                .Then(Complete, DisposeToken)
                .Catch(ex =>
                {
                    Complete();
                }
                , Unit.Nothing, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        private async Task<Unit> ProcessCompletedAlbums()
        {
            var completedAlbums = _interactor.GetRegularCompletedAlbums();
            // Null and empty are treated alike: nothing is shown and the router completes at once.
            if (completedAlbums == null || completedAlbums.Length == 0)
            {
                Log.Info("No Regular completed album.");
                return Unit.Nothing;
            }
            foreach (var completedAlbum in completedAlbums)
            {
                var parameters = new AlbumCompletedPopupPresenter.Parameters(completedAlbum);
                await AddChild<AlbumCompletedPopupPresenter, AlbumCompletedPopupPresenter.Parameters>(parameters).Observe();
                // Stops before the next album if the router was completed meanwhile. For example,
                // with three albums and completion during the first popup, the other two are not
                // shown.
                if (Completed)
                    return Unit.Nothing;

            }
            return Unit.Nothing;
        }
    }
}
