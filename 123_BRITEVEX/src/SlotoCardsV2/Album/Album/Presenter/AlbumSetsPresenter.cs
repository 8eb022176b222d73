/*
 * Shows the album's sets. It builds one view-data entry per set in the interactor's state, adding
 * shiny-set progress where a shiny counterpart exists, and then reacts to view and gallery events.
 * A set click logs analytics, plays the open animation and then raises OpenSet. OpenFirstSet from
 * the gallery follows the same path for the first set, and SetInitialized plays the closed
 * animation after a delay. Subscriptions are made in OnInitialize and removed in OnDispose.
 */
using SF.Common;
using SF.Common.Time;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Root.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Analytics;
using BRITEVEX.Viper;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Presenter
{
    internal class AlbumSetsPresenter : PresenterBase
    {
        private readonly IAlbumSetsView _view;
        private readonly IAlbumSetsInteractor _interactor;
        private readonly IGalleryEventAggregator _eventAggregator;
        private readonly IDelayWrapper _delayWrapper;
        private readonly IAlbumAnalytics _analytics;
        
        public AlbumSetsPresenter(
            IAlbumSetsView view,
            IAlbumSetsInteractor interactor,
            IGalleryEventAggregator eventAggregator,
            IDelayWrapper delayWrapper,
            IAlbumAnalytics albumAnalytics)
        {
            _view = view;
            _interactor = interactor;
            _eventAggregator = eventAggregator;
            _delayWrapper = delayWrapper;
            _analytics = albumAnalytics;
        }

        protected override Task OnInitialize()
        {
            InitializeView();
            Subscribe();

            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        /// <summary>
        /// OnInitialize does not await this method. Once the view has accepted the sets, it pushes
        /// the initial scroll progress, unless the presenter completed in the meantime.
        /// </summary>
        private async void InitializeView()
        {
            var dataForView = CreateViewData(_interactor.State);
            await _view.SetSets(dataForView);

            if(Completed)
                return;

            OnScrollPositionChanged(0.0f);
        }

        private AlbumSetsViewData CreateViewData(AlbumState state)
        {
            return new AlbumSetsViewData( 
                state.Sets.Select(CreateAlbumSetViewData)
                    .ToList());
        }

        private AlbumSetViewData CreateAlbumSetViewData(SetState setState)
        {
            var shinySetState = _interactor.GetShinySetState(setState);
            var logoUrl = _interactor.GetLogoUrl(setState);
            var brandedLogoUrl = _interactor.GetBrandedLogoUrl(setState);
            var progress = _interactor.GetCollectProgress(setState);
            // The text shows collected over total for the set, for example "3/9".
            var progressText = $"{_interactor.GetCollectedCardsCount(setState)}/{_interactor.GetCardsCount(setState)}";
            
            var hasShinySetState = shinySetState != null;
            // Without a shiny set state, the shiny progress is 0 and its text is empty.
            var shinyProgress = hasShinySetState ? _interactor.GetCollectProgress(shinySetState) : 0.0f;
            var shinyProgressText = hasShinySetState
                ? $"{_interactor.GetCollectedCardsCount(shinySetState)}/{_interactor.GetCardsCount(shinySetState)}"
                : string.Empty; 

            var isBranded = setState.Config.Branded;
            
            return new AlbumSetViewData(setState, logoUrl, brandedLogoUrl, progress, progressText, isBranded, 
                hasShinySetState, shinyProgress, shinyProgressText);
        }

        private void OnSetClicked(SetState state)
        {
            LogSetOpened(_interactor.State.Id, state.Config.Id);
            
            // OpenSet is raised only after the open animation completes, and not at all if the
            // presenter is disposed first.
            _view.PlaySetOpenAnim()
                .Then(() => { _eventAggregator.OpenSet.Raise(state); }, DisposeToken);
        }

        /// <summary>
        /// Waits 500 through the delay wrapper before playing the closed animation; disposal drops
        /// the continuation.
        /// </summary>
        private void OnSetInitialized() =>
            _delayWrapper.Delay(500)
                .Then(() => _view.PlaySetClosedAnim(), DisposeToken);

        private void OnOpenFirstSet()
        {
            var state = _interactor.GetFirstSetState();
            OnSetClicked(state);
        }

        /// <summary>
        /// The scroll position is inverted for display: a position of 0.25 becomes progress 0.75,
        /// and the initial call with 0 shows 1.
        /// </summary>
        private void OnScrollPositionChanged(float progress) =>
            _view.SetScrollProgress(1.0f - progress);

        private void Subscribe()
        {
            _eventAggregator.SetInitialized.Subscribe(OnSetInitialized);
            _eventAggregator.OpenFirstSet.Subscribe(OnOpenFirstSet);
            _view.PositionChanged += OnScrollPositionChanged;
            _view.SetClicked += OnSetClicked;
        }

        private void Unsubscribe()
        {
            _eventAggregator.SetInitialized.Unsubscribe(OnSetInitialized);
            _eventAggregator.OpenFirstSet.Unsubscribe(OnOpenFirstSet);
            _view.PositionChanged -= OnScrollPositionChanged;
            _view.SetClicked -= OnSetClicked;
        }
        
        private void LogSetOpened(int albumId, int setId)
        {
            _analytics.SetOpened(albumId, setId);
        }
    }
    
}
