/*
 * Drives the saga jackpot panel UI: it prepares data, shows the presenter's view on the canvas and
 * keeps it in line with bet changes. PrepareData chains several steps, each gated by a check on
 * the step before it. It fetches saga data over the event bus, activates that jackpot instance in
 * the prize pool repository, checks its jackpot model, optionally computes bet-lock thresholds,
 * and then subscribes to config updates. ShowUI attaches the view and fills it. Later bet, spin,
 * level-up and config events from the bus and the saga service update the presenter or recompute
 * the thresholds and refill the panel.
 */
namespace BRITEVEX.SagaJackpot.Controller
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using CommunalJackpot.API.Model;
    using ContentSystem;
    using EventBus;
    using EventBus.Events.Data;
    using EventBus.Extensions;
    using Monosyne.Components;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Presenters.Presenter;
    using RemoteResourcesExtensions.Assets;
    using Shared.Machines.Dto;
    using SF.Common;
    using SF.Common.UI.ViewContext;
    using SagaJackpot.View.Interface;
    using SagaJackpot.PrizePools;
    using SagaJackpot.Service;
    using SagaJackpot.View.Machine;
    using SagaJackpot.View.Presenter;
    using SagaJackpot.Enum;
    using Contracts;
    using EventBusExtensions.Slots;
    using Model;
    using SF.Common.Utils;
    using XLog;

    public class SagaJackpotPanelController : SagaJackpotUIControllerBase<SagaJackpotPanelPresenter, SagaJackpotPanel, ISagaJackpotPanel>
    {
        private readonly Logger _log = LogManager.Default.GetLogger("SagaJackpotPanelController");
        private readonly IPrizePoolRepository _prizePoolRepository;
        private readonly IEventBusService _eventBusService;
        private readonly ISagaJackpotService _sagaJackpotService;
        private bool _isMinimizable;
        private bool _withLocks;
        private SagaJackpotData _sagaData;
        private IDisposable[] _subscriptionTokens;
        /// <summary>
        /// Per-jackpot lock thresholds rebuilt by MergeBetRanges and handed to the presenter by
        /// FillPanelWithData.
        /// </summary>
        private List<SagaJackpotBetLockViewModel> _jackpotBetLockViewModels = new List<SagaJackpotBetLockViewModel>();
        /// <summary>
        /// Last known total bet, kept even before the presenter exists so the first fill uses the
        /// current bet.
        /// </summary>
        private double _currentBet;
        private int _machineId;
        /// <summary>
        /// Spin info for this machine; OnLevelUp treats null as "locks never loaded" and skips.
        /// </summary>
        private SagaJackpotsFullSpinInfoModel _jackpotFullSpinInfoModel;
        private AvailableTotalBetsDto _availableTotalBets;
        private bool _hasUnReachedJackpot;

        protected override string AssetsTag => SagaJackpotAssetsTag.JackpotPanel;

        protected override Logger Log => _log;

        public SagaJackpotPanelController(IPresenterFactory presenterFactory, IRemoteAssetsHandler assetsHandler, IPrizePoolRepository prizePoolRepository, 
            IEventBusService eventBusService, ISagaJackpotService sagaJackpotService)
            : base(presenterFactory, assetsHandler)
        {
            _prizePoolRepository = prizePoolRepository;
            _eventBusService = eventBusService;
            _sagaJackpotService = sagaJackpotService;
        }

        /// <summary>
        /// Must be called before the panel starts, because PrepareData and FillPanelWithData read
        /// these values; withLocks is true only for machine-sourced requests.
        /// </summary>
        public void WithData(bool isMinimizable, bool withLocks, int machineId)
        {
            _isMinimizable = isMinimizable;
            _withLocks = withLocks;
            _machineId = machineId;
        }

        protected override void OnInitialize()
        {
            // Made in OnInitialize, so bet values are captured before the presenter exists; all
            // four are disposed in OnDispose.
            _subscriptionTokens = new IDisposable[]
            {
                _eventBusService.Subscribe<double>(WorldAddressesWrapper.MachinesActivityAddress, MachinesActivityKeys.TotalBetChanged, OnTotalBetChanged),
                _eventBusService.Subscribe<SlotSpinDto>(WorldAddressesWrapper.TotalBetAddress, TotalBetKeys.GetTotalBet, SetTotalBet),
                _eventBusService.SubscribeSimple(WorldAddressesWrapper.MachinesActivityAddress, MachinesActivityKeys.SpinStarted, OnSpinStarted),
                _eventBusService.Subscribe<int>("BRITEVEX.Machines:LevelUp", LevelUpKeys.LevelUpStarted, OnLevelUp)
            };
        }

        private void OnSpinStarted()
        {
            // Bus events can arrive before the presenter is built, so every presenter call is
            // guarded.
            if (IsPresenterCreated)
            {
                Presenter.HideAllTooltips();
            }
        }

        /// <summary>
        /// Answer to the total bet query: the value is always stored, and the presenter is updated
        /// only once it exists.
        /// </summary>
        private void SetTotalBet(SlotSpinDto dto)
        {
            _currentBet = dto.TotalBet;
            if (IsPresenterCreated)
            {
                HandleBetChangeJackpotLocks();
            }
        }

        private void OnTotalBetChanged(double bet)
        {
            if (!IsPresenterCreated)
            {
                _currentBet = bet;
                return;
            }

            // The previous bet is kept so the increase animation plays only when the bet rises:
            // 1.0 to 2.5 animates, but 2.5 to 1.0 only updates the bet.
            var prevBet = _currentBet;
            _currentBet = bet;
            HandleBetChangeJackpotLocks();
            if (prevBet < _currentBet)
            {
                Presenter.ShowBetIncreaseAnimation();
            }
        }

        private void HandleBetChangeJackpotLocks()
        {
            Presenter.UpdateBet(_currentBet);
        }

        protected override Task<bool> PrepareData()
        {
            var observable = Observable.FromAsync(GetSagaData);
            // The third argument of each ThenIf is the result when its check fails, so invalid
            // saga data yields null, an empty jackpot model yields false, and the config
            // subscription happens only on a true result.
            return observable.ThenIf(IsSagaDataValid, GetJackpotInfo, null, StopToken)
                .ThenIf(IsJackpotInfoValid, TrySetLocksViaBetRanges, false, StopToken)
                .ThenIfTrue(SubscribeOnJackpotConfigUpdate, false, StopToken);
        }

        private Task<bool> TrySetLocksViaBetRanges()
        {
            // Without locks there is nothing to calculate, so the step succeeds at once; with
            // locks, empty spin info for the machine makes it fail.
            if (_withLocks)
            {
                var observable = Observable.FromAsync(() => _sagaJackpotService.GetSagaJackpotSpinInfo(_machineId));
                return observable.ThenIf(IsJackpotSpinInfoValid, CalculateBetRangesForPanel, false, StopToken);
            }

            return Task.FromResult(true);
        }

        private Task<bool> SubscribeOnJackpotConfigUpdate()
        {
            // Subscribed only after preparation succeeds; removed in OnDispose.
            _sagaJackpotService.SagaJackpotConfigUpdated += OnJackpotConfigUpdate;
            return Task.FromResult(true);
        }

        private void OnLevelUp(int level)
        {
            if (!_withLocks || _jackpotFullSpinInfoModel == null)
            {
                return;
            }

            // Thresholds are recomputed against a fresh bet list from the machine, and the panel
            // is refilled afterwards.
            CalculateBetRangesForPanel().Then(FillPanelWithData, StopToken);
        }

        private async void OnJackpotConfigUpdate()
        {
            // Fetches the spin info again and recomputes the thresholds, then refills the panel.
            await TrySetLocksViaBetRanges().Then(FillPanelWithData, StopToken);
        }

        private Task<bool> CalculateBetRangesForPanel()
        {
            var observable = Observable.FromAsync(GetMachineBetRanges);
            return observable.ThenIf(IsMachineBetRangesValid, MergeBetRanges, false, StopToken);
        }

        private bool IsJackpotSpinInfoValid(SagaJackpotsFullSpinInfoModel model)
        {
            // Stored before the check, so the cached model is replaced even when the response is
            // Empty.
            _jackpotFullSpinInfoModel = model;
            return _jackpotFullSpinInfoModel != SagaJackpotsFullSpinInfoModel.Empty;
        }

        private Task<AvailableTotalBetsDto> GetMachineBetRanges()
        {
            return _eventBusService.PublishRequestSafe<AvailableTotalBetsDto>(
                "BRITEVEX.Machines",
                "GetAvailableTotalBets",
                UnitSerializable.Nothing
            );
        }

        private bool IsMachineBetRangesValid(AvailableTotalBetsDto availableTotalBets)
        {
            // Stored before the check; MergeBetRanges relies on this list being non-empty for its
            // Max call.
            _availableTotalBets = availableTotalBets;
            return !availableTotalBets.TotalBets.IsNullOrEmpty();
        }

        /// <summary>
        /// Example with bets [1, 2, 5]: MinBet 2 picks 2, MinBet 1.5 picks 2, and MinBet 10 finds
        /// nothing, so the threshold falls back to 10 and the method returns false if every package
        /// is like that.
        /// </summary>
        private Task<bool> MergeBetRanges()
        {
            _jackpotBetLockViewModels.Clear();

            foreach (var model in _jackpotFullSpinInfoModel.PackagesForBet)
            {
                // Picks the first available bet that equals MinBet within the 0.01 tolerance or
                // lies above it; the list order decides which bet is taken.
                var betValue = _availableTotalBets.TotalBets.FirstOrDefault(b => (b - model.MinBet).IsInsignificant(0.01) || b > model.MinBet);
                // FirstOrDefault gives 0 when no bet qualifies, so the package keeps its own
                // MinBet as a threshold that cannot be reached with the machine's bets.
                if (betValue.IsInsignificant(0.01))
                {
                    betValue = model.MinBet;
                    _hasUnReachedJackpot = true;
                }

                var viewModel = new SagaJackpotBetLockViewModel(model.JackpotType, betValue);
                _jackpotBetLockViewModels.Add(viewModel);
            }

            var maxAvailableBet = _availableTotalBets.TotalBets.Max();
            // Fails when there are no packages, or when every threshold lies more than the
            // tolerance above the highest available bet, so no jackpot could ever be unlocked.
            var noAvailiableRanges = _jackpotBetLockViewModels.Count == 0 || _jackpotBetLockViewModels.All(vm => vm.EligibleBet > maxAvailableBet && !(vm.EligibleBet - maxAvailableBet).IsInsignificant(0.01));
            return Task.FromResult(!noAvailiableRanges);
        }

        private async Task<SagaJackpotData> GetSagaData()
        {
            return await _eventBusService.PublishRequestSafe<SagaJackpotData>(
                "BRITEVEX.Saga", 
                EventBusContractsEvents.GetSagaDataForJackpotNotification,
                new UnitSerializable(),
                StopToken);
        }

        private bool IsSagaDataValid(SagaJackpotData data)
        {
            if (data == null)
            {
                return false;
            }

            _sagaData = data;
            // Activated here so that the repository's JackpotModel, read in the next step, belongs
            // to this saga's jackpot instance.
            _prizePoolRepository.ActivateJackpotInstance(_sagaData.JackpotInstanceId);
            return true;
        }

        private Task<CommunalJackpotModel> GetJackpotInfo()
        {
            var jackpotInfo = _prizePoolRepository.JackpotModel;
            return Task.FromResult(jackpotInfo);
        }

        private bool IsJackpotInfoValid(CommunalJackpotModel info)
        {
            return info != CommunalJackpotModel.Empty;
        }

        protected override Task<Core.OperationResult<SagaJackpotViewResult>> ShowUI()
        {
            var observable = Observable.FromAsync(ShowPanel);
            // An exception while showing is logged by OnException and turned into an Error result
            // instead of faulting the task.
            return observable.Catch(OnException, StopToken);
        }

        private Task<Core.OperationResult<SagaJackpotViewResult>> ShowPanel()
        {
            Canvas.AddChild(Presenter.ViewContainer);
            FillPanelWithData();
            return Task.FromResult(new Core.OperationResult<SagaJackpotViewResult>(SagaJackpotViewResult.Success));
        }

        private void FillPanelWithData()
        {
            // Called on first show and after each level-up or config recompute; the bet is pushed
            // only in lock mode, since only locks depend on it.
            Presenter.SetBetRanges(_jackpotBetLockViewModels);
            Presenter.SetData(_isMinimizable, _withLocks);
            if (_withLocks)
            {
                HandleBetChangeJackpotLocks();
            }
        }

        private Task<Core.OperationResult<SagaJackpotViewResult>> OnException(Exception e)
        {
            Log.Error($"Exception happened: {e}");
            return Task.FromResult(new Core.OperationResult<SagaJackpotViewResult>(SagaJackpotViewResult.Error));
        }

        protected override void OnDispose()
        {
            // Removes the view only if the presenter was created and its container attached.
            if (Presenter?.ViewContainer != null)
            {
                Canvas.RemoveChild(Presenter.ViewContainer, (ComponentRemoveMode)2);
            }

            // Unsubscribes from the service event first, so a config update can no longer refill a
            // panel that is being torn down.
            _sagaJackpotService.SagaJackpotConfigUpdated -= OnJackpotConfigUpdate;
            _subscriptionTokens.DisposeAll();
        }
    }
}
