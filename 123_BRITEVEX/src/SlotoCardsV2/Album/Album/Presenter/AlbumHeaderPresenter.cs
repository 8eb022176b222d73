/*
 * Fills the album header with the formatted coin reward, logo, title and a completed or default
 * state, plus an optional second block for the shinable album. Initialization starts
 * InitializeView without awaiting it and returns at once. Data is gathered through several awaits,
 * and DisposeToken is checked after them so a disposed presenter never writes to its view.
 * Exceptions are logged with the album id and not rethrown; in that case the view is neither
 * filled nor activated.
 */
using System;
using System.Threading.Tasks;
using XLog;
using Core.Utils;
using Monosyne;
using SF.Common.Utils;
using BRITEVEX.SlotoCardsV2.Album.Album.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.TextResources;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Presenter
{
    public class AlbumHeaderPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AlbumHeaderPresenter));
        
        private readonly IAlbumHeaderView _view;
        private readonly IAlbumHeaderInteractor _interactor;
        private readonly CommaSeparatedRangeFormatter _numberFormatter;

        public AlbumHeaderPresenter(IAlbumHeaderView view, IAlbumHeaderInteractor interactor)
        {
            _view = view;
            _interactor = interactor;
            // One formatter serves both the main and the shinable reward, and each result gets a
            // leading plus sign.
            _numberFormatter = new CommaSeparatedRangeFormatter("");
        }

        protected override Task OnInitialize()
        {
            InitializeView();
            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose() { }
        
        private async Task<Unit> InitializeView()
        {
            try
            {
                AlbumHeaderViewData viewData = await CreateViewData();
                // GetShinableViewData returns null when cancelled, and this second check then
                // stops before the view is touched.
                if (DisposeToken.IsCancellationRequested)
                {
                    return Unit.Nothing;
                }
                _view.SetData(viewData);            
                _view.SetActive(true);
            }
            catch (Exception e)
            {
                Log.Error($"Failed to initialize header for {_interactor.AlbumId} album: {e}");
            }
            
            return Unit.Nothing;
        }
        
        private async Task<AlbumHeaderViewData> CreateViewData()
        {
            double albumReward = _interactor.GetAlbumCoinsReward();
            // A reward judged insignificant at a 0.01 tolerance is only logged; the header is
            // still built and shows that value.
            if (albumReward.IsInsignificant(0.01))
            {
                Log.Error($"Reward for {_interactor.AlbumId} album wasn't loaded for some reasons");
            }
            string reward = $"+{_numberFormatter.Format(albumReward)}";
            string title = AppResources.SlotoCards_AlbumTitle;
            AlbumHeaderViewState headerState = GetHeaderViewState(_interactor.IsAlbumCompleted());
            AlbumHeaderViewData shinableViewData = await GetShinableViewData();

            AlbumHeaderViewData viewData = new AlbumHeaderViewData(reward, _interactor.LogoUrl, title, headerState, shinableViewData);            
            return viewData;
        }

        private async Task<AlbumHeaderViewData> GetShinableViewData()
        {
            // For a non-shinable album this returns null, and the main view data then carries no
            // shinable block.
            if (_interactor.IsShinable())
            {
                double shinableReward = await _interactor.GetShinableAlbumReward();
                // Checked after each await, so the second request is skipped once the presenter is
                // disposed.
                if (DisposeToken.IsCancellationRequested)
                {
                    return null;
                }

                bool isCompleted = await _interactor.IsShinableAlbumCompleted();
                if (DisposeToken.IsCancellationRequested)
                {
                    return null;
                }

                AlbumHeaderViewState headerState = GetHeaderViewState(isCompleted);
                // The shinable block carries only its reward and state, while its logo, title and
                // nested block are null.
                AlbumHeaderViewData shinableViewData = new AlbumHeaderViewData($"+{_numberFormatter.Format(shinableReward)}", null, null, headerState, null);
                return shinableViewData;
            }

            return null;
        }

        private static AlbumHeaderViewState GetHeaderViewState(bool isCompleted)
        {
            if (!isCompleted)
            {
                return AlbumHeaderViewState.Default;
            }
            
            return AlbumHeaderViewState.Completed;
        }
    }
}
