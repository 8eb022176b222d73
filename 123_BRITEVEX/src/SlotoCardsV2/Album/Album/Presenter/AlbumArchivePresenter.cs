/*
 * Drives the archive entry of the album menu. It hides the archive button, asks the interactor
 * whether an archive exists, preloads it, and shows the button only when preloading returns true.
 * A click opens an album selection child presenter, and its result routes either to the old
 * archive, opened in a short-lived child view context, or to an archived gallery router child. A
 * failure in these chains shows an error presenter and then calls Complete. The view is the menu
 * view that AlbumMenuPresenter also subscribes to, so one ArchiveClicked event reaches both
 * presenters.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.Archive.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Album.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.SlotoCardsV2.API.Model;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Presenter
{
    internal class AlbumArchivePresenter : PresenterBase
    {
        private readonly IAlbumMenuView _view;
        private readonly IAlbumArchiveInteractor _interactor;
        private readonly IViewContext _viewContext;

        public AlbumArchivePresenter(IAlbumMenuView view, IAlbumArchiveInteractor interactor, IViewContext viewContext)
        {
            _view = view;
            _interactor = interactor;
            _viewContext = viewContext;
        }

        protected override Task OnInitialize()
        {
            // The button starts disabled so it cannot be pressed before the archive is known to
            // exist and has been preloaded.
            _view.SetArchiveButtonActive(false);
            _view.ArchiveClicked += OnArchiveClicked;

            // This chain is not awaited, so initialization finishes at once while the lookup and
            // preload run in the background, each step receiving DisposeToken.
            Observable.FromAsync(() => _interactor.HasArchie())
                .Then(OnHasArchive, DisposeToken)
                .Catch(OnError, DisposeToken);

            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            // Without this, the handler would stay attached to the shared menu view after
            // disposal.
            _view.ArchiveClicked -= OnArchiveClicked;
        }

        private Task<Unit> OnHasArchive(bool hasArchive)
        {
            // With no archive the chain ends here and the button stays inactive.
            if (!hasArchive)
            {
                return Task.FromResult(Unit.Nothing);
            }
            
            return Observable.FromAsync(() => _interactor.PreloadArchive(DisposeToken))
                .Then(ArchiveLoaded, DisposeToken)
                .Catch(OnError, DisposeToken);
        }

        private void OnArchiveClicked()
        {
            Observable.FromAsync(ShowAlbumSelection)
                .Then(ShowArchiveIfNeeded, DisposeToken)
                .Catch(OnError, DisposeToken);
        }

        private async Task<ArchivedAlbumSelectionPresenterResult> ShowAlbumSelection()
        {
            return await AddChild<ArchivedAlbumSelectionPresenter>().ObserveWithResult();
        }

        // It's not strange that parameter is nullable because presenter can return nothing in case of cancelation
        private async Task<Unit> ShowArchiveIfNeeded(ArchivedAlbumSelectionPresenterResult selectionResult)
        {
            if (selectionResult == null)
            {
                return Unit.Nothing;
            }

            int selectedAlbumId = selectionResult.AlbumId;
            int selectedAlbumIteration = selectionResult.Iteration;
            // An id of zero or below opens nothing, and the method just returns.
            if (selectedAlbumId > 0)
            {
                if (selectedAlbumId < SlotoCardsV2Settings.MinimumSupportedAlbum)
                {
                    // Backward compatibility (old album archive)
                    using (IViewContext archiveViewContext = _viewContext.CreateChild())
                    {
                        await _interactor.OpenArchive(archiveViewContext, selectedAlbumId, DisposeToken);
                    }
                }
                else
                {
                    bool isAggregated = _interactor.IsAggregatedIteration(selectedAlbumId, selectedAlbumIteration);
                    ArchivedGalleryRouterParameters routerParameters = new ArchivedGalleryRouterParameters(selectedAlbumId, selectedAlbumIteration, isAggregated);
                    // The router is added but not awaited, so the method returns as soon as the
                    // child exists, unlike the old-archive path, which waits for OpenArchive.
                    AddChild<ArchivedGalleryRouter, ArchivedGalleryRouterParameters>(routerParameters);                    
                }
            }
            
            return Unit.Nothing;
        }

        private void ArchiveLoaded(bool result)
        {
            if (result)
            {
                _view.SetArchiveButtonActive(true);
            }
        }

        private Task<Unit> OnError(Exception exception)
        {
            // Both the initial archive check and the click chain end here on failure, and Complete
            // runs only after the error presenter's observation finishes.
            return AddChild<ErrorPresenter>()
                .Observe()
                .Then(Complete, DisposeToken);
        }
    }
}
