/*
 * Drives the archive screen that lists archived albums and turns the player's pick into an album
 * id and iteration. Initialization loads album data through the interactor behind an overlay,
 * fills the view, subscribes to clicks and then shows the modal, routing any failure in that chain
 * to an error presenter. Single-iteration albums complete the pick directly, while others open the
 * iteration picker as a child and complete with its result. ArchivedAlbumSelectionPresenterResult
 * is the value both presenters complete with.
 */
using System.Linq;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Archive.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Archive.View;
using SF.Common.Extensions;
using Monosyne;
using BRITEVEX.SlotoCardsV2.Album.Archive.Model;
using Monosyne.Utils;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.Presenter
{
    public class ArchivedAlbumSelectionPresenter : PresenterBase<ArchivedAlbumSelectionPresenterResult>
    {
        private readonly IArchivedAlbumSelectionInteractor _interactor;

        private readonly IArchivedAlbumSelectionView _view;
        private readonly IViewContext _viewContext;
        private readonly IOverlay _overlay;

        public ArchivedAlbumSelectionPresenter(
            IArchivedAlbumSelectionInteractor interactor,
            IArchivedAlbumSelectionView view,
            IViewContext viewContext, 
            IOverlay overlay)
        {
            _interactor = interactor;

            _view = view;
            _overlay = overlay;

            _viewContext = viewContext.CreateChild();
        }
        

        protected override Task OnInitialize()
        {
            // Order matters: the view is filled before the click handler is attached and before it
            // is shown, and Catch covers all three steps.
            Observable.FromAsync(InitializeView)
                .Then(Subscribe, DisposeToken)
                .Then(ShowView, DisposeToken)
                .Catch(OnException, DisposeToken);
            
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            Unsubscribe();

            _viewContext.Dispose();
        }
        
        
        private async void OnAlbumClicked(ArchivedAlbumViewData albumViewData)
        {
            ArchivedAlbumSelectionPresenterResult result = null;

            // Albums with more than one iteration pass their underlying ArchivedAlbumInfo to
            // ArchivedAlbumIterationSelectionPresenter. Otherwise the first iteration is chosen
            // without further UI.
            if (albumViewData.Iterations.Count() > 1)
            {
                result = await AddChild<ArchivedAlbumIterationSelectionPresenter, ArchivedAlbumInfo>(albumViewData.Model)
                    .ObserveWithResult();
            }
            else
            {
                var iteration = albumViewData.Iterations.First().Iteration;
                result = new ArchivedAlbumSelectionPresenterResult(albumViewData.AlbumId, iteration);
            }

            // A null child result does not complete this presenter.
            if (result != null)
                Complete(result);
        }

        private Task<Unit> OnException(System.Exception e)
        {
            // The overlay is hidden here because an exception from GetAlbumInfos skips the
            // HideOverlay call in CreateViewData.
            _overlay.HideOverlay();

            // Shows the error presenter and completes this presenter once it finishes.
            return AddChild<ErrorPresenter>()
                .Observe()
                .Then(Complete, DisposeToken);
        }

        private void ShowView()
        {
            _viewContext.ShowModal(_view, DisposeToken)
                .Then(Complete, DisposeToken);
        }
        
        private Task<Unit> InitializeView()
        {
            return CreateViewData()
                .Then(viewData => _view.InitializeView(viewData), DisposeToken);
        }

        private async Task<ArchivedAlbumsData> CreateViewData()
        {
            _overlay.ShowOverlay();

            var albumInfos = await _interactor.GetAlbumInfos();

            _overlay.HideOverlay();

            // Reverse flips the order the interactor returns, so album ids 3, 5, 8 reach the view
            // as 8, 5, 3.
            var viewData = new ArchivedAlbumsData(
                new SF.Common.UI.ModelView.WrappedListModel<ArchivedAlbumViewData>(
                    albumInfos.ArchivedAlbums.Select(CreateArchivedAlbumViewData).Reverse().ToList(),
                    2
                )
            );

            return viewData;
        }

        /// <summary>
        /// Progress state and text are computed once per album and copied onto completed iterations
        /// only; open iterations get Disabled and empty text. Example: with no limit, the first
        /// iteration completed and CurrentIteration 2, every completed iteration shows Completed
        /// with "2". CurrentIteration 1 would give Current with "1".
        /// </summary>
        private ArchivedAlbumViewData CreateArchivedAlbumViewData(ArchivedAlbumInfo archivedAlbumInfo)
        {
            var showProgress = ShouldShowAlbumCompletionProgress(archivedAlbumInfo);
            var signedAsCompleted = showProgress && archivedAlbumInfo.CurrentIteration > 1;
            var progressState = showProgress ? (signedAsCompleted ? CompletionProgressState.Completed : CompletionProgressState.Current) : CompletionProgressState.Disabled;
            var progressText = showProgress ? archivedAlbumInfo.CurrentIteration.ToString() : string.Empty;

            var iterationClosedState = CompletionProgressState.Disabled;

            var iterationsViewData = archivedAlbumInfo.Iterations.Select(
                i => {
                    return new ArchivedIterationViewData(i.AlbumId, i.Iteration, i.CoverUrl, i.Completed, i.Completed ? progressState : iterationClosedState, i.Completed ? progressText : string.Empty);
                }
            ).ToList();
            
            return new ArchivedAlbumViewData(archivedAlbumInfo, iterationsViewData, archivedAlbumInfo.HasActiveIteration);
        }

        private void Subscribe()
        {
            _view.AlbumClicked += OnAlbumClicked;
        }

        private void Unsubscribe()
        {
            _view.AlbumClicked -= OnAlbumClicked;
        }

        /// <summary>
        /// Unlike the iteration picker's version, this check does not require the iteration itself
        /// to be completed; CreateArchivedAlbumViewData applies that per iteration.
        /// </summary>
        private bool ShouldShowAlbumCompletionProgress(ArchivedAlbumInfo archivedAlbumInfo)
        {
            return !archivedAlbumInfo.HasIterationsLimit && archivedAlbumInfo.Iterations.FirstOrDefault().Completed;
        }
    }
    
    public class ArchivedAlbumSelectionPresenterResult
    {
        public ArchivedAlbumSelectionPresenterResult(int albumId, int iteration)
        {
            AlbumId = albumId;
            Iteration = iteration;
        }
        public int AlbumId { get; }

        public int Iteration { get; }
    }
}
