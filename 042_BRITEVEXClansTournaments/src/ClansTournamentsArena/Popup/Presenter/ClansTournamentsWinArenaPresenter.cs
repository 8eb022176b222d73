/*
 * Shows the arena tournament's win popup. It first takes win-popup ownership from the rewards
 * status service and shows an overlay. It then loads popup assets and builds the view model in
 * parallel, and shows the win popup as a child, or an error popup if either part failed. When the
 * win popup reports the reward collected, the reward id is marked collected. Disposing hides the
 * overlay.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.View;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Common.Interactor;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Presenter;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model;
using BRITEVEX.ClansTournaments.Common.Service;
using BRITEVEX.ClansTournaments.ErrorHandling.Presenter;
using BRITEVEX.ClansTournaments.WinPopupShared.Interactor;
using BRITEVEX.ClansTournaments.WinPopupShared.Popup.Presenter;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Popup.Presenter
{
    public class ClansTournamentsWinArenaPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansTournamentsWinArenaPresenter));
        private readonly IOverlay _overlay;
        private readonly IClansTournamentsArenaDataInteractor _dataInteractor;
        private readonly ITournamentParticipantsClansInfoArenaInteractor _participantsInteractor;
        private readonly IClansTournamentsCollectedRewardsStatusService _rewardsStatusService;
        private readonly IClansWinPopupLoadImagesInteractor _winImageLoadInteractor;

        public ClansTournamentsWinArenaPresenter(
            IOverlay overlay,
            IClansTournamentsArenaDataInteractor dataInteractor,
            ITournamentParticipantsClansInfoArenaInteractor participantsInteractor,
            IClansTournamentsCollectedRewardsStatusService rewardsStatusService,
            IClansWinPopupLoadImagesInteractor winImageLoadInteractor)
        {
            _overlay = overlay;
            _dataInteractor = dataInteractor;
            _participantsInteractor = participantsInteractor;
            _rewardsStatusService = rewardsStatusService;
            _winImageLoadInteractor = winImageLoadInteractor;
        }

        protected override async Task OnInitialize()
        {
            Log.Info("OnInitialize. Start preparation to show in popup.");
            // The ownership token's Token goes into the win popup parameters, and cancelling it
            // right after ProceedPopup returns ends that ownership on every normal return.
            var token = _rewardsStatusService.ForceTakeWinPopupOwnership();
            await ProceedPopup(token.Token);
            token.Cancel();
            // Completion may already have happened inside ProceedPopup's checks, so Complete is
            // called only when it has not.
            if (!Completed)
                Complete();
        }

        private async Task ProceedPopup(CancellationToken cancellationToken)
        {
            _overlay.ShowOverlay();

            // Both tasks start before either is awaited, so the child loading presenter's asset
            // load runs alongside image loading and view model building.
            Task<bool> assetsLoadTask = LoadTournamentsWinAssets();
            Task<IClansTournamentsWinViewModel> prepareWinViewModelTask = PrepareViewModel();

            await Task.WhenAll(assetsLoadTask, prepareWinViewModelTask);
            // Completion by another path during the wait stops the flow here, before any popup is
            // shown.
            if (Completed)
                return;

            var winViewModel = prepareWinViewModelTask.Result;
            // A null view model covers no reward, failed images or completion during preparation;
            // the overlay is hidden only when both parts succeed.
            if (!assetsLoadTask.Result || winViewModel == null)
            {
                await ShowErrorPopup(); // ожидаем закрытия поп-апа с ошибкой
                return;
            }

            _overlay.HideOverlay();

            Log.Info($"ProceedPopup. Adding {nameof(ClansTournamentsWinPopupPresenter)} for rewardId={winViewModel.RewardId}.");
            var parameters = new WinPopupPresenterParameters(winViewModel, WinPopupShowingType.OnTop, cancellationToken);
            // Awaits the child popup's bool result, which the next log line records as whether the
            // reward was collected.
            var result = await AddChild<ClansTournamentsWinPopupPresenter, WinPopupPresenterParameters>(parameters).ObserveWithResult();
            Log.Info($"ProceedPopup. {nameof(ClansTournamentsWinPopupPresenter)} completed for rewardId={winViewModel.RewardId}. wasRewardCollected={result}");
            if(Completed)
                return;

            // Only a true result marks the reward collected; a false result leaves the status
            // service untouched.
            if (result)
            {
                _rewardsStatusService.MarkRewardAsCollected(winViewModel.RewardId);
            }
        }

        protected override void OnDispose()
        {
            _overlay.HideOverlay();
        }

        /// <summary>
        /// Returns null instead of a model when there is no reward to collect, the images fail to
        /// load or the presenter completed meanwhile, and ProceedPopup treats null as failure. The
        /// image values are read from the image interactor only after LoadImages succeeded,
        /// together with the own clan info.
        /// </summary>
        private async Task<IClansTournamentsWinViewModel> PrepareViewModel()
        {
            if (!_dataInteractor.TryGetRewardForCollect(out var winModel))
                return null;

            bool assetsDidLoad = await _winImageLoadInteractor.LoadImages(winModel.AssetId, winModel.BundleId, DisposeToken);
            if (Completed || !assetsDidLoad)
                return null;

            var ownClanInfo = _participantsInteractor.GetOwnClanInfo();
            return new ClansTournamentsWinViewModel(
                winModel.ClansGroupId,
                winModel.Rank,
                winModel.CoinsAmount,
                _winImageLoadInteractor.GetCustomImage,
                _winImageLoadInteractor.GetDefaultImage,
                winModel.RewardId,
                ownClanInfo);
        }

        /// <summary>
        /// The child loading presenter's bool outcome becomes this task's result.
        /// </summary>
        private Task<bool> LoadTournamentsWinAssets()
        {
            return AddChild<ClansTournamentsArenaWinPopupLoadingPresenter>().ObserveWithResult();
        }

        private Task ShowErrorPopup()
        {
            return AddChild<ClansTournamentsErrorPresenter>().Observe();
        }
    }
}
