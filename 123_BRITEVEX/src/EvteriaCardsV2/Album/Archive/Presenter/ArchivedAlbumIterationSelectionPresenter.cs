/*
 * Shows a modal where the player picks one iteration of a single archived album. Initialization
 * builds view data from the album info, subscribes to the view's click event and schedules the
 * modal after a short delay. A click completes the presenter with that album id and iteration, and
 * the modal's own completion also completes it. OnDispose removes the click handler and disposes
 * the child view context made in the constructor.
 */
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Time;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.Archive.View;
using BRITEVEX.SlotoCardsV2.Album.Archive.Model;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.Presenter
{
    public class ArchivedAlbumIterationSelectionPresenter : PresenterBase<ArchivedAlbumSelectionPresenterResult>
    {
        /// <summary>
        /// Milliseconds to wait after initialization before the modal is shown.
        /// </summary>
        private const int InitialShowDelayMs = 300;

        private readonly IArchivedAlbumIterationSelectionView _view;
        private readonly IViewContext _viewContext;

        private readonly ArchivedAlbumInfo _archivedAlbumInfo;
        private readonly IDelayWrapper _delayWrapper;

        public ArchivedAlbumIterationSelectionPresenter(
            ArchivedAlbumInfo archivedAlbumInfo,
            IArchivedAlbumIterationSelectionView view,
            IDelayWrapper delayWrapper,
            IViewContext viewContext)
        {
            _archivedAlbumInfo = archivedAlbumInfo;

            _view = view;
            _delayWrapper = delayWrapper;

            // A child context owned by this presenter and disposed in OnDispose.
            _viewContext = viewContext.CreateChild();
        }

        protected override Task OnInitialize()
        {
            InitializeView();
            Subscribe();

            // The view is filled and subscribed before this runs, so it already holds data and
            // forwards clicks when it appears. DisposeToken ties the delayed show to this
            // presenter's lifetime.
            _delayWrapper
                .Delay(InitialShowDelayMs)
                .Then(ShowView, DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            Unsubscribe();

            _viewContext.Dispose();
        }

        private void OnAlbumIterationClicked(ArchivedIterationViewData iterationViewData)
        {
            var result = new ArchivedAlbumSelectionPresenterResult(iterationViewData.AlbumId, iterationViewData.Iteration);
            Complete(result);
        }

        private void ShowView()
        {
            // When the modal's task finishes, the presenter completes as well, so this flow ends
            // through either a click or the modal itself.
            _viewContext.ShowModal(_view, DisposeToken).Then(Complete, DisposeToken);
        }

        private void InitializeView()
        {
            var viewData = CreateViewData();
            _view.InitializeView(viewData);
        }

        private ArchivedAlbumIterationsViewData CreateViewData()
        {
            return new ArchivedAlbumIterationsViewData(
                new SF.Common.UI.ModelView.WrappedListModel<ArchivedIterationViewData>(
                    CreateIterationsViewData(_archivedAlbumInfo),
                    2
                )
            );
        }

        private ArchivedIterationViewData[] CreateIterationsViewData(ArchivedAlbumInfo archivedAlbumInfo)
        {
            // An iteration gets a progress badge only if it is completed and the album-level rule
            // allows it. Example: with no limit, the first iteration completed and
            // CurrentIteration 3, completed iterations get Completed with text "3". With
            // CurrentIteration 1 they get Current with "1". Incomplete iterations get Disabled and
            // empty text.
            return archivedAlbumInfo.Iterations.Select(i =>
            {
                var completed = i.Completed;
                var showProgress = completed && ShouldShowAlbumCompletionProgress(archivedAlbumInfo);

                var signedAsCompleted = showProgress && archivedAlbumInfo.CurrentIteration > 1;
                var progressState = showProgress ? (signedAsCompleted ? CompletionProgressState.Completed : CompletionProgressState.Current) : CompletionProgressState.Disabled;
                var progressText = showProgress ? archivedAlbumInfo.CurrentIteration.ToString() : string.Empty;

                return new ArchivedIterationViewData(i.AlbumId, i.Iteration, i.CoverUrl, completed, progressState, progressText);
            }).ToArray();
        }

        private void Subscribe()
        {
            _view.AlbumIterationClicked += OnAlbumIterationClicked;
        }

        private void Unsubscribe()
        {
            _view.AlbumIterationClicked -= OnAlbumIterationClicked;
        }

        /// <summary>
        /// True only for albums without an iteration limit whose first listed iteration is
        /// completed; since the provider sorts by number, that is the lowest iteration.
        /// </summary>
        private bool ShouldShowAlbumCompletionProgress(ArchivedAlbumInfo archivedAlbumInfo)
        {
            return !archivedAlbumInfo.HasIterationsLimit && archivedAlbumInfo.Iterations.FirstOrDefault().Completed;
        }
    }
}
