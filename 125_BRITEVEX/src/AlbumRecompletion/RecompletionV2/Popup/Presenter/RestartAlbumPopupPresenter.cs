/*
 * Drives the restart-album popup. Initialization shows an overlay, hooks the view's button events,
 * fetches current album info through the command proxy, loads title, subtitle and cover URLs in
 * parallel, then hides the overlay and shows the popup modally. Either button starts a new album
 * round when ShouldRestartManually holds, then completes with a result picked from the button and
 * that flag. Errors hide the overlay, show an error presenter and complete with a fallback result.
 * Every later step reads _albumInfo, which the first step writes.
 */
using Linq.Extras;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Popup.Interactor;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Popup.View;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCardsV2.API.AlbumInfo;
using BRITEVEX.SlotoCardsV2.API.Model;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using System;
using System.Threading.Tasks;
using BRITEVEX.EventBusExtensions.RemoteApi;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Popup.Presenter
{
    internal class RestartAlbumPopupPresenter : PresenterBase<RestartAlbumPopupResult>
    {
        private readonly IRestartAlbumPopupInteractor _interactor;
        private readonly IRestartAlbumPopupView _view;
        /// <summary>
        /// A child of the given context bound to DisposeToken. The modal is shown in it, and it is
        /// disposed in OnDispose.
        /// </summary>
        private readonly IViewContext _viewContext;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IOverlay _overlay;

        private CurrentAlbumInfo _albumInfo;
        /// <summary>
        /// True for a limited album and also while no album info is loaded, so an error before the
        /// info arrives takes the manual-restart branch.
        /// </summary>
        private bool ShouldRestartManually => _albumInfo?.IsLimited ?? true;

        public RestartAlbumPopupPresenter(
            IRestartAlbumPopupInteractor interactor,
            IRestartAlbumPopupView view,
            IViewContext viewContext,
            GenericCommandProxy commandProxy,
            IOverlay overlay)
        {
            _interactor = interactor;
            _view = view;
            _viewContext = viewContext.CreateChild(DisposeToken);
            _commandProxy = commandProxy;
            _overlay = overlay;
        }

        protected override Task OnInitialize()
        {
            _overlay.ShowOverlay();

            Subscribe();

            // The steps run in order because LoadDynamicAssets and ShowPopup read the album info
            // stored by the first step.
            return Observable.FromAsync(GetCurrentAlbumInfo)
                    .Then(LoadDynamicAssets, DisposeToken)
                    .Then(ShowPopup, DisposeToken)
                    .Catch(OnException, DisposeToken);
        }

        protected override void OnDispose()
        {
            Unsubscribe();
            _viewContext.Dispose();
        }

        private void Subscribe()
        {
            _view.CloseClicked += OnCloseClicked;
            _view.GoToAlbumClicked += OnGoToAlbumClicked;
        }

        private void Unsubscribe()
        {
            _view.CloseClicked -= OnCloseClicked;
            _view.GoToAlbumClicked -= OnGoToAlbumClicked;
        }

        private async Task<Unit> GetCurrentAlbumInfo()
        {
            var result = await _commandProxy.Execute(
                    "BRITEVEX.SlotoCardsV2",
                    "GetAlbumsStatuses",
                    new GetAlbumInfoContext(false));
            
            // The proxy result is untyped and cast here, so a result of any other type throws.
            _albumInfo = (CurrentAlbumInfo) result;

            return Unit.Nothing;
        }
        
        private async Task<Unit> LoadDynamicAssets()
        {
            // All four lookups start at once, and each applies its URL to the view as soon as it
            // arrives.
            var titleUrlTask = Observable.FromAsync(() => _interactor.GetTitleContentUrl(_albumInfo.CurrentAlbumId))
                .Then(SetTitleContentUrl, DisposeToken)
                .Catch(OnException, DisposeToken);
            
            var subtitleTask = Observable.FromAsync(() => _interactor.GetSubtitleContentUrl(_albumInfo.CurrentAlbumId))
                .Then(SetSubtitleContentUrl, DisposeToken)
                .Catch(OnException, DisposeToken);
            
            // Cover for the current round: a limited album uses CurrentIteration and any other
            // album uses iteration 0. Example: a limited album at iteration 2 requests cover 2
            // here and cover 3 below.
            var currentCoverUrlTask = Observable.FromAsync(() =>
                    _interactor.GetAlbumCoverUrl(_albumInfo.CurrentAlbumId,
                        _albumInfo.IsLimited ? _albumInfo.CurrentIteration : 0))
                .Then(SetPreviousAlbumCoverUrl, DisposeToken)
                .Catch(OnException, DisposeToken);

            // Only a limited album fetches a next cover; otherwise Task.CompletedTask keeps the
            // WhenAll call uniform.
            var nextCoverUrlTask = _albumInfo.IsLimited ?
                Observable.FromAsync(() => _interactor.GetAlbumCoverUrl(
                        _albumInfo.CurrentAlbumId, _albumInfo.CurrentIteration + 1))
                    .Then(SetNextAlbumCoverUrl, DisposeToken)
                    .Catch(OnException, DisposeToken)
                : Task.CompletedTask;
           
            await Task.WhenAll(titleUrlTask, subtitleTask, currentCoverUrlTask, nextCoverUrlTask);

            return Unit.Nothing;
        }

        /// <summary>
        /// A null or empty URL resets the title to its default state instead of loading an image,
        /// and the subtitle setter follows the same rule.
        /// </summary>
        private void SetTitleContentUrl(string url)
        {
            if (!url.IsNullOrEmpty())
            {
                _view.SetTitleContentUrl(url);
            }
            else
            {
                _view.SetDefaultTitleContent();
            }
        }

        private void SetSubtitleContentUrl(string url)
        {
            if (!url.IsNullOrEmpty())
            {
                _view.SetSubtitleContentUrl(url);
            }
            else
            {
                _view.SetDefaultSubtitleContent();
            }
        }

        /// <summary>
        /// Empty cover URLs are skipped without switching to any fallback state.
        /// </summary>
        private void SetPreviousAlbumCoverUrl(string url)
        {
            if(!url.IsNullOrEmpty())
            {
                _view.SetPreviousAlbumCoverUrl(url);
            }
        }

        private void SetNextAlbumCoverUrl(string url)
        {
            if(!url.IsNullOrEmpty())
            {
                _view.SetNextAlbumCoverUrl(url);
            }
        }

        private async Task<Unit> ShowPopup()
        {
            _overlay.HideOverlay();

            // Matches LoadDynamicAssets, which fetched only one cover for a non-limited album.
            if (!_albumInfo.IsLimited)
            {
                _view.SetSingleCoverState();
            }

            await _viewContext.ShowModal(_view, DisposeToken);

            return Unit.Nothing;
        }

        /// <summary>
        /// After the round step, Close completes with StartNewCycle for a manual-restart album and
        /// with LeaveAlbum otherwise.
        /// </summary>
        private void OnCloseClicked()
        {
            _overlay.ShowOverlay();
            
            Observable.FromAsync(() => StartNewAlbumRound())
                .Then(() => Complete(ShouldRestartManually ? RestartAlbumPopupResult.StartNewCycle : RestartAlbumPopupResult.LeaveAlbum), DisposeToken)
                .Catch(OnException, DisposeToken);
        }

        /// <summary>
        /// By the same flag, Go to album completes with ShowAlbum or ShowNextAlbum.
        /// </summary>
        private void OnGoToAlbumClicked()
        {
            _overlay.ShowOverlay();

            Observable.FromAsync(() => StartNewAlbumRound())
                .Then(() => Complete(ShouldRestartManually ? RestartAlbumPopupResult.ShowAlbum : RestartAlbumPopupResult.ShowNextAlbum), DisposeToken)
                .Catch(OnException, DisposeToken);;
        }

        /// <summary>
        /// Once the round step succeeds, hides the overlay that the click handler showed; any error
        /// goes to OnException.
        /// </summary>
        private Task<Unit> StartNewAlbumRound()
        {
            return Observable.FromAsync(() => StartNewAlbumRoundIfNeeded())
                        .Then(() => OnNewAlbumRoundStarted(), DisposeToken)
                        .Catch(OnException, DisposeToken);
        }

        private Task<Unit> StartNewAlbumRoundIfNeeded()
        {
            // Only a manual-restart album calls the server; otherwise an already finished Unit
            // task is returned.
            if (ShouldRestartManually)
            {
                return _interactor.StartNewAlbumRound(_albumInfo.CurrentAlbumId);
            }
            else
            {
                return Task.FromResult(Unit.Nothing);
            }
        }
        
        private void OnNewAlbumRoundStarted()
        {
            _overlay.HideOverlay();
        }

        /// <summary>
        /// After the error presenter finishes, completes with StartNewCycle for a manual-restart
        /// album and with ShowNextAlbum otherwise. An error while fetching album info therefore
        /// yields StartNewCycle.
        /// </summary>
        private Task<Unit> OnException(Exception e)
        {
            _overlay.HideOverlay();
            return AddChild<ErrorPresenter>().Observe()
                .Select(() => Unit.Nothing, DisposeToken)
                .Then(() => Complete(ShouldRestartManually ? RestartAlbumPopupResult.StartNewCycle : RestartAlbumPopupResult.ShowNextAlbum), DisposeToken);
        }
    }
}
