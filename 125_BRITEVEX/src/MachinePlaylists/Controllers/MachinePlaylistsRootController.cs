/*
 * Runs the machine playlists feature over the event bus. Once started, it listens for create and
 * clear requests and fetches the playlists model from the service. For each playlist whose cover
 * assets load, it builds a view model with game icons, then publishes the finished list. Clicks on
 * those view models come back as index-based callbacks that log analytics, publish animation and
 * stick-offset events, or launch a game. The _playlists list is the shared state: its order
 * defines the indices given to the builder, so it is cleared before every rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using Linq.Extras;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Utils;
using BRITEVEX.Games.API.Command.LaunchGame;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Games.API.View;
using BRITEVEX.MachinePlaylists.API.Model;
using BRITEVEX.MachinePlaylists.Model;
using BRITEVEX.MachinePlaylists.Model.Builder;
using BRITEVEX.MachinePlaylists.Service;
using BRITEVEX.MachinePlaylists.Service.Analytics;
using BRITEVEX.MachinePlaylists.Service.AssetsLoader;
using BRITEVEX.MachinePlaylists.View;
using static EventBus.Extensions.EventBusServiceExtensions;

namespace BRITEVEX.MachinePlaylists.Controllers
{
    public class MachinePlaylistsRootController : ControllerBase
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(MachinePlaylistsRootController));

        private readonly IGamesProvider _gamesProvider;
        private readonly IGameIconFactory _iconFactory;
        private readonly IGameIconViewModelBuilder _gameIconViewModelBuilder;
        private readonly LaunchGameProxy _launchGameProxy;
        private readonly IEventBusService _eventBusService;
        private readonly IMachinePlaylistsService _machinePlaylistsService;
        private readonly IMachinePlaylistsAnalytics _machinePlaylistsAnalytics;
        private readonly IMachinePlaylistsDynamicAssetsLoader _dynamicAssetsLoader;
        private readonly IMachinePlaylistViewModelBuilder _machinePlaylistViewModelBuilder;
        /// <summary>
        /// Bus subscriptions made in OnStart; they are disposed only in OnDispose, so the handlers
        /// stay live between stop and dispose.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;
        /// <summary>
        /// View models in publish order, where position equals each one's Index; the click handlers
        /// index into it directly.
        /// </summary>
        private readonly List<MachinePlaylistViewModel> _playlists;
        /// <summary>
        /// Last fetched response, whose Guid tags every click event; it is null until the first
        /// request completes.
        /// </summary>
        private MachinePlaylistsModel _playlistsModel;

        public MachinePlaylistsRootController(IEventBusService eventBusService, IGamesProvider gamesProvider,
            IGameIconFactory iconFactory, IGameIconViewModelBuilder gameIconViewModelBuilder,
            IMachinePlaylistViewModelBuilder machinePlaylistViewModelBuilder,
            IMachinePlaylistsDynamicAssetsLoader dynamicAssetsLoader,
            IMachinePlaylistsAnalytics machinePlaylistsAnalytics, IMachinePlaylistsService machinePlaylistsService,
            LaunchGameProxy launchGameProxy)
        {
            _iconFactory = iconFactory;
            _gamesProvider = gamesProvider;
            _eventBusService = eventBusService;
            _gameIconViewModelBuilder = gameIconViewModelBuilder;
            _machinePlaylistsAnalytics = machinePlaylistsAnalytics;
            _machinePlaylistViewModelBuilder = machinePlaylistViewModelBuilder;
            _machinePlaylistsService = machinePlaylistsService;
            _dynamicAssetsLoader = dynamicAssetsLoader;
            _launchGameProxy = launchGameProxy;
            _playlists = new List<MachinePlaylistViewModel>();
            _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.MachinePlaylists", "CreateMachinePlaylists",
                CreateMachinePlaylists));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.MachinePlaylists", "ClearMachinePlaylists",
                ClearMachinePlaylists));
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            _playlists.Clear();
        }

        /// <summary>
        /// Handler for the create request. Because it is async void, the bus does not wait for the
        /// fetch or the asset loading to finish.
        /// </summary>
        private async void CreateMachinePlaylists()
        {
            // Detaches handlers from the previous set before a new request, so old view models
            // stop routing clicks here, then drops them so new indices match positions.
            UnsubscribePlaylistsEvents();
            ClearMachinePlaylists();

            // StopToken ties the request to the controller's lifetime, and IsControllerAlive is
            // rechecked after the await because the controller may have stopped meanwhile.
            _playlistsModel = await _machinePlaylistsService.RequestMachinePlaylists(StopToken);
            // Empty is matched by reference; the model builder returns that exact instance when
            // validation fails, so nothing is built.
            if (IsControllerAlive && _playlistsModel != MachinePlaylistsModel.Empty)
            {
                await InitMachinePlaylists();
            }
        }

        /// <summary>
        /// Covers load one at a time in playlist order, so a slow cover delays every later
        /// playlist.
        /// </summary>
        private async Task InitMachinePlaylists()
        {
            // The index counts only playlists that are kept, so skipped ones leave no gaps. For
            // example, with three playlists where the second cover fails, the first and third get
            // indices 0 and 1, matching their positions in _playlists.
            var playlistIndex = 0;
            foreach (var playlistModel in _playlistsModel.MachinePlaylists)
            {
                var coverModel = await _dynamicAssetsLoader.Load(playlistModel.Cover.AssetId, StopToken);

                // If the controller died during loading, the whole build stops and nothing is
                // published, including playlists already built.
                if (!IsControllerAlive)
                {
                    _machinePlaylistsAnalytics.TrackMachinePlaylistsBannerImpressionFailed(playlistModel.Id,
                        "IsControllerAlive is false after dynamicAssetsLoader");
                    
                    Log.Debug(LogCategory.Feature, $"Machine Playlist Assets {playlistModel.Cover.AssetId} not loaded");
                    return;
                }

                // A failed cover skips just this playlist; it gets no view model and no index.
                if (coverModel == MachinePlaylistsDynamicAssetsModel.Empty)
                {
                    _machinePlaylistsAnalytics.TrackMachinePlaylistsBannerImpressionFailed(playlistModel.Id,
                        "Cover assets not loaded");
                    
                    Log.Debug(LogCategory.Feature, $"Machine Playlist Assets {playlistModel.Cover.AssetId} not loaded");
                    continue;
                }

                _machinePlaylistsAnalytics.TrackMachinePlaylistsBannerImpressionSuccess(playlistModel.Id,
                    playlistModel.Cover.CoverType);
                var viewModel = _machinePlaylistViewModelBuilder.Build(playlistIndex, playlistModel.Id,
                    playlistModel.Machines,
                    playlistModel.ClientInfo, coverModel);
                viewModel.PlaylistCollapseClick += OnPlaylistCollapse;
                viewModel.PlaylistExpandClick += OnPlaylistExpand;
                viewModel.GameIconClick += OnGameIconClick;

                // Icons are filled in before the view model joins _playlists, so the published
                // list is already complete.
                SetPlaylistContent(playlistModel, viewModel);

                _playlists.Add(viewModel);
                playlistIndex++;
            }

            // The publish is skipped when every cover failed, so subscribers never receive an
            // empty list.
            if (_playlists.Count > 0)
            {
                _eventBusService.Publish("BRITEVEX.MachinePlaylists", "AddMachinePlaylists", _playlists);
            }
        }

        /// <summary>
        /// Creates one icon per machine id, in the playlist's order. An id missing from the
        /// repository still produces an icon, built from GameModel.Empty.
        /// </summary>
        private void SetPlaylistContent(MachinePlaylistModel playlistModel, MachinePlaylistViewModel playlistViewModel)
        {
            foreach (var gameOrder in playlistModel.Machines)
            {
                var model = GetGameIconViewModelById(gameOrder);
                var icon = _iconFactory.CreateIcon(model);
                // This handler sits on the icon's view model, not on the playlist view model, so
                // UnsubscribePlaylistsEvents does not detach it.
                model.Clicked += clickedModel =>
                    OnGameIconClick(playlistViewModel.Index, clickedModel.GameModel.GameId);
                playlistViewModel.PlaylistIcons.Add(icon);
            }
        }

        /// <summary>
        /// Scans all games linearly for a matching id and builds from GameModel.Empty when none
        /// matches.
        /// </summary>
        private GameIconViewModel GetGameIconViewModelById(int gameId)
        {
            var model = _gamesProvider.GamesRepository.All
                .FirstOrDefault(g => g.GameId == gameId);
            return _gameIconViewModelBuilder.Build(model ?? GameModel.Empty);
        }

        private void UnsubscribePlaylistsEvents()
        {
            if (_playlists.Count == 0)
            {
                return;
            }

            foreach (var item in _playlists)
            {
                item.GameIconClick -= OnGameIconClick;
                item.PlaylistExpandClick -= OnPlaylistExpand;
                item.PlaylistCollapseClick -= OnPlaylistCollapse;
            }
        }

        private void OnPlaylistExpand(int index, int machinesCount)
        {
            // The index must be a valid position in _playlists, which holds as long as Index
            // values come from InitMachinePlaylists.
            TrackMachinePlaylistsBannerClickAction(_playlists[index].PlaylistId, "EXPAND");
            _eventBusService.Publish("BRITEVEX.MachinePlaylists", "MachinePlaylistsAnimationPlay",
                _playlists[index].IntroDuration);
            Stick(index);
        }

        private void OnPlaylistCollapse(int index, int machinesCount)
        {
            TrackMachinePlaylistsBannerClickAction(_playlists[index].PlaylistId, "COLLAPSE");
            _eventBusService.Publish("BRITEVEX.MachinePlaylists", "MachinePlaylistsAnimationPlay",
                _playlists[index].OutroDuration);
            Stick(index);
        }

        /// <summary>
        /// Publishes the horizontal offset of a playlist as the summed widths of all playlists
        /// before it. For example, widths 300, 400 and 250 with index 2 give 700, and index 0
        /// always gives 0.
        /// </summary>
        private void Stick(int index)
        {
            var itemsSizeX = 0;
            for (var i = 0; i < index; i++)
            {
                itemsSizeX += _playlists[i].Width;
            }

            _eventBusService.Publish("BRITEVEX.MachinePlaylists", "StickMachinePlaylist", itemsSizeX);
        }

        private void OnGameIconClick(int index, int gameId)
        {
            // The position of the game inside the playlist, sent as text with the game id for
            // analytics.
            var gameOrder = _playlists[index].SlotMachines.IndexOf(gameId);
            TrackMachinePlaylistsBannerClickAction(_playlists[index].PlaylistId, "ENTER_MACHINE",
                gameId.ToString(), gameOrder.ToString());

            // A fresh icon view model is built for the launch, and it is marked as part of a
            // playlist so the launch can be told apart.
            var gameIconViewModel = GetGameIconViewModelById(gameId);
            gameIconViewModel.GameModel.IsPartOfMachinePlaylist = true;
            var launchGameParams = new LaunchGameParams
            {
                GameIconViewModel = gameIconViewModel,
                LaunchSource = GameLaunchSource.MachinePlaylist
            };
            _launchGameProxy.Execute("BRITEVEX.Machines:MachinesActivity", "LaunchGame", launchGameParams);
        }

        private void TrackMachinePlaylistsBannerClickAction(string playlistId, string clickActionType,
            string machineId = "", string machinePosition = "")
        {
            // Relies on _playlistsModel being set, which holds once any playlist exists to click.
            _machinePlaylistsAnalytics.TrackMachinePlaylistsBannerClickAction(_playlistsModel.Guid, playlistId,
                clickActionType, machineId, machinePosition);
        }

        /// <summary>
        /// Must run on the main thread, which the guard enforces. Each view is cleared and both
        /// cover nodes are disposed before the list is emptied, because the list is the only place
        /// they are held here.
        /// </summary>
        private void ClearMachinePlaylists()
        {
            Monosyne.Src.Utils.Guard.EnsureThread(Monosyne.Src.Utils.Guard.ThreadType.Main);
            foreach (var item in _playlists)
            {
                (item.View as MachinePlaylistView)?.Clear();
                item.CoverBackground.DisposeIfNotNull();
                item.CoverContent.DisposeIfNotNull();
            }

            _playlists.Clear();
        }
    }
}
