/*
 * Drives the whole arena flow as a tree of child presenters. It shows the overlay, prepares data,
 * then switches on the interactor's tournament state to show the active arena, the ended arena or
 * the win popup. Each step is a child added with AddChild and awaited through Observe or
 * ObserveWithResult, and a false result leads to the error popup. After each await the Completed
 * flag is checked so that a presenter already finished stops touching the UI. When the active
 * arena reports that its tournament ended, data is prepared again and the state switch runs once
 * more, so the flow can cycle.
 */
using System.Threading.Tasks;
using ContentSystem;
using SF.Common.View;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Common.Interactor;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Presenter;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Popup.Presenter;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Router;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Root
{
    public class ClansTournamentsArenaRootPresenter : Viper.PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClansTournamentsArenaRootPresenter");
        
        private readonly IClansTournamentsArenaDataInteractor _dataInteractor;
        /// <summary>
        /// Loading overlay: shown at start and again when a tournament ends, hidden right before an
        /// arena view or the win popup appears, and hidden on dispose.
        /// </summary>
        private readonly IOverlay _overlay;

        public ClansTournamentsArenaRootPresenter(IClansTournamentsArenaDataInteractor dataInteractor,
            IOverlay overlay)
        {
            _dataInteractor = dataInteractor;
            _overlay = overlay;
        }
        
        protected override async Task OnInitialize()
        {
            // Shown before data preparation so the user sees a loading state while the first child
            // presenter runs.
            _overlay.ShowOverlay();

            var isClansTournamentsArenaDataPrepared = await PrepareClansTournamentsArenaData();

            // Completed can become true while the await is pending; returning here keeps a
            // finished presenter from opening popups.
            if (Completed)
            {
                return;
            }
            
            // Data preparation failed: show the error, then complete the root so observers of this
            // presenter resume.
            if (!isClansTournamentsArenaDataPrepared)
            {
                await ShowErrorPopup();
                Complete();
                return;
            }
            
            // Data is ready but there is no tournament; this uses the same error-and-complete path
            // as a failure, logged at info level.
            if(!_dataInteractor.HasTournament)
            {
                Log.Info($"Clans Tournaments Arena will not be show, " +
                         $"because no available Tournament now");
                await ShowErrorPopup();
                Complete();
                
                return;
            }
            
            Log.Info($"Call InitArenaState from OnInitialize.");
            await InitArenaState();
            
            // Reached only after the whole state flow returns, including any nested re-entries
            // after a tournament ended.
            Complete();
        }

        protected override void OnDispose()
        {
            // Hiding the overlay here ensures it does not stay up after any exit path, including
            // an early return on Completed.
            _overlay.HideOverlay();
        }
        
        private async Task InitArenaState()
        {
            Log.Info($"InitArenaState. state={_dataInteractor.State}");
            
            // Active loads assets and rewards, Ended loads assets and avatars, and
            // RewardReadyToCollect shows the win popup. Any other state only logs, and
            // OnInitialize then completes the root.
            switch (_dataInteractor.State)
            {
                case ClansTournaments.Common.Model.ClansTournamentState.Active:
                    await LoadAssetAndShowActiveArena();
                    break;
                case ClansTournaments.Common.Model.ClansTournamentState.Ended:
                    await LoadAssetAndShowEndedArena();
                    break;
                case ClansTournaments.Common.Model.ClansTournamentState.RewardReadyToCollect:
                    await LoadAndShowWinPopup();
                    break;
                default:
                    Log.Error("Unknown clans tournaments interactive state.");
                    break;
            }
        }
        
        private async Task LoadAssetAndShowActiveArena()
        {
            Log.Info($"LoadAssetAndShowActiveArena. Starting flow to open Active arena");

            // загрузка ассетов при первом запуске, проверка ассетов, чтобы сразу ушли пользователю, если уже неактуально
            var isAssetsLoadedTask = LoadTournamentsActiveArenaAssets();
            
            // подготовка данных для отображения ревардов и данных
            var isRewardsPreparedTask = PrepareRewardsInfo();
            
            // Both child presenters run concurrently. After WhenAll both tasks have finished, so
            // reading Result below does not block.
            await Task.WhenAll(isAssetsLoadedTask, isRewardsPreparedTask);
            
            if (Completed)
            {
                return;
            }
            
            // If either load returns false, the error popup is shown and this method returns. The
            // root is completed later by OnInitialize once the call chain unwinds.
            if (!isAssetsLoadedTask.Result || !isRewardsPreparedTask.Result)
            {
                await ShowErrorPopup();
                return;
            }
            
            // после загрузки проверить актуальность типа арены, если изменился - переинициализировать арену
            if (_dataInteractor.State != ClansTournaments.Common.Model.ClansTournamentState.Active)
            {
                // The state may change while assets load. Re-entering InitArenaState picks the
                // flow for the new state; for example, Active turning into Ended loads the
                // ended-arena assets instead.
                Log.Info($"Call InitArenaState from " +
                         $"LoadAssetAndShowActiveArena when state is changed during load, and now" +
                         $" state={_dataInteractor.State}.");
                await InitArenaState();
                return;
            }
            
            // открытие арены при запуске
            // проверка необходимости закрытия арены из-за изменения данных (завершения турнира и определения нового)
            var result = await ShowClansTournamentsActiveArena();
            
            // The arena popup has closed; stop if the root was completed meanwhile.
            if (Completed)
            {
                return;
            }
            
            await HandleActiveArenaResult(result);
        }

        private async Task HandleActiveArenaResult(ClansTournaments.Common.Model.ClansTournamentsArenaResult result)
        {
            // Only ClansTournamentEnded and OpenClanWall are handled. Any other result does
            // nothing, so the flow unwinds and OnInitialize completes the root.
            switch (result.TournamentsArenaActionResult)
            {
                case ClansTournaments.Common.Model.ClansTournamentsArenaActionResult.ClansTournamentEnded:
                    // The overlay was hidden when the arena opened, so it is shown again while
                    // data is prepared a second time.
                    _overlay.ShowOverlay();
                    var isClansTournamentsArenaDataPrepared = await PrepareClansTournamentsArenaData();
                    
                    if (Completed)
                    {
                        return;
                    }

                    if (!isClansTournamentsArenaDataPrepared)
                    {
                        await ShowErrorPopup();
                        Complete();
                        return;
                    }
                    
                    Log.Info($"Call InitArenaState from HandleActiveArenaResult ClansTournamentEnded.");
                    
                    // This nests another InitArenaState call inside the current chain, one level
                    // deeper for each ended-tournament cycle.
                    await InitArenaState();
                    break;
                case ClansTournaments.Common.Model.ClansTournamentsArenaActionResult.OpenClanWall:
                    // After the clan-wall router completes, the flow unwinds and the root
                    // completes.
                    await ShowClanWall();
                    break;
            }
        }

        private async Task LoadAssetAndShowEndedArena()
        {
            Log.Info($"LoadAssetAndShowEndedArena. Starting flow to open Ended arena");

            // загрузка ассетов при первом запуске, проверка ассетов, чтобы сразу ушли пользователю, если уже неактуально
            var isAssetsLoadedTask = LoadTournamentsEndedArenaAssets();
            // Avatars load in parallel with the ended-arena assets, and both must succeed.
            var isAvatarsLoadedTask = LoadMemberAvatars();

            await Task.WhenAll(isAssetsLoadedTask, isAvatarsLoadedTask);
            
            if (Completed)
            {
                return;
            }

            // A failure here shows the error popup without opening the ended arena.
            if (!isAssetsLoadedTask.Result || !isAvatarsLoadedTask.Result)
            {
                await ShowErrorPopup();
                return;
            }
            
            // открытие арены после завершения турнира
            await ShowClansTournamentsEndedArena();
        }

        private Task LoadAndShowWinPopup()
        {
            // There is no asset-loading step for this branch, so the overlay is hidden at once
            // before the win presenter is added.
            _overlay.HideOverlay();
            Log.Info($"LoadAndShowWinPopup. Starting flow to open Win arena");
            
            return AddChild<ClansTournamentsWinArenaPresenter>()
                .Observe();
        }
        
        /// <summary>
        /// Resolves to true when data preparation succeeded; every caller treats false as an error.
        /// </summary>
        private Task<bool> PrepareClansTournamentsArenaData()
        {
            return AddChild<ClansTournamentsArenaPrepareDataPresenter>()
                .ObserveWithResult();
        }
        
        private Task<bool> LoadTournamentsActiveArenaAssets()
        {
            return AddChild<ClansTournamentsArenaLoadingPresenter>()
                .ObserveWithResult();
        }
        
        private Task<bool> PrepareRewardsInfo()
        {
            return AddChild<ClansTournamentsArenaPrepareRewardsPresenter>()
                .ObserveWithResult();
        }
        
        private Task<ClansTournaments.Common.Model.ClansTournamentsArenaResult> ShowClansTournamentsActiveArena()
        {
            // Hidden only now, after loading and the state re-check, so the overlay covers the
            // whole loading phase.
            _overlay.HideOverlay();
            
            Log.Info($"ShowClansTournamentsActiveArena. Start.");

            var presenter = AddChild<ClansTournamentsArenaPopupPresenter>();
            // The task from ShowClanPreview is not awaited, so the arena stays open while the
            // preview router runs as another child.
            presenter.OtherClanClicked += (string clanId) => ShowClanPreview(clanId);
            
            return presenter.ObserveWithResult();
        }
        
        private Task<bool> LoadTournamentsEndedArenaAssets()
        {
            return AddChild<ClansTournamentsEndedArenaLoadingPresenter>()
                .ObserveWithResult();
        }
        
        private Task<bool> LoadMemberAvatars()
        {
            return AddChild<ClansTournamentsLoadMemberAvatarsPresenter>()
                .ObserveWithResult();
        }
        
        private Task<bool> ShowClansTournamentsEndedArena()
        {
            _overlay.HideOverlay();
            
            return AddChild<ClansTournamentsEndedArenaPresenter>()
                .ObserveWithResult();
        }

        private Task ShowClanWall()
        {
            return AddChild<TournamentsArenaToClanWallRouter>()
                .Observe();
        }
        
        private Task ShowClanPreview(string clanId)
        {
            // The clan id is passed to the router's constructor as its string argument.
            return AddChild<TournamentsArenaToClanPreviewRouter, string>(clanId)
                .Observe();
        }
        
        private Task ShowErrorPopup()
        {
            // Awaited by callers, so they continue only after the error presenter completes.
            return AddChild<ErrorHandling.Presenter.ClansTournamentsErrorPresenter>()
                .Observe();
        }
    }
}
