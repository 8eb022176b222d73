/*
 * Drives the in-game store calendar button and its price tooltip in a slot. When the store reports
 * an available price together with an offer by currency, the tooltip is shown, at start-up only
 * outside free spins. Spinning, its later button or the store button close it, and it is hidden
 * when free spins begin or the store opens. The button is disabled by bottom-panel locks, which
 * are counted so nested locks need matching unlocks, and by autospins as a forced override. After
 * free spins end or the calendar closes, the store is asked again for available prices, and scene
 * nodes are looked up again on each init transition.
 */
using Core.Controllers.Infra;
using SF.Common.Controllers.Infra;
using EventBus;
using EventBus.Extensions;
using EventBus.Request.Publish;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.PetBook.ModulesReferences.Dto;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using System;
using System.Collections.Generic;
using XLog;

namespace BRITEVEX.Machines.Slots.Components.StoreToolTip
{
    public class StoreToolTipComponent : SlotComponentBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly IGamesRepository _gameRepository;
        private readonly MachinesEventAggregator _machinesEventAggregator;
        private readonly IReelStateProvider _reelStateProvider;

        /// <summary>
        /// Node name searched in the root scene on every init transition.
        /// </summary>
        private const string StoreCalendarButtonId = "calendar_button";

        private ButtonNode _storeButton;
        private ControlNode _toolTip;

        /// <summary>
        /// Set when free spins begin or are recovered; blocks the start-up tooltip.
        /// </summary>
        private bool _freeSpinStarted;
        /// <summary>
        /// Tracks whether "show" was posted, so show is not repeated and hide or default is not
        /// posted when nothing is shown.
        /// </summary>
        private bool _tooltipVisible;

        /// <summary>
        /// Start-up price data held until TryShowTooltipOnStart uses it, at most once.
        /// </summary>
        private bool _isTooltipPrizeAvailableOnStart;
        private AvailablePriceDto _availablePriceDtoOnStart;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>
        /// Count of outstanding bottom-panel disables; the first disables the button, and it is
        /// re-enabled only when the count returns to zero.
        /// </summary>
        private int _disableBottomPanelCounter;
        /// <summary>
        /// Set during autospins; stops the counter path from re-enabling the button.
        /// </summary>
        private bool _forcedDisable;

        /// <summary>
        /// Non-null while a price check is in flight, so a check started meanwhile returns at once.
        /// </summary>
        private IRequest<AvailablePriceDto> _checkAvailablePriceRequest;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StoreToolTipComponent));

        public StoreToolTipComponent(
            IEventBusService eventBusService,
            AnimationPlayerComponent animationPlayerComponent,
            IGamesProvider gameProvider,
            MachinesEventAggregator machinesEventAggregator,
            IReelStateProvider reelStateProvider)
        {
            _eventBusService = eventBusService;
            _gameRepository = gameProvider.GamesRepository;
            _machinesEventAggregator = machinesEventAggregator;
            _reelStateProvider = reelStateProvider;
        }

        /// <summary>
        /// Aggregator and reel-state handlers are attached only while started; bus subscriptions
        /// and state-machine handlers live from OnInitialize to OnDispose.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            _machinesEventAggregator.Spin.Subscribe(OnSpinButtonPressed);
            _machinesEventAggregator.DisableBottomPanel.Subscribe(BottomPanelDisabled);
            _machinesEventAggregator.EnableBottomPanel.Subscribe(BottomPanelEnabled);

            // Leaving idle disables the button directly, outside the counter.
            _reelStateProvider.StopIdle += DisableButton;
            _reelStateProvider.StartAutospins += ForcedDisableInfoButton;
            _reelStateProvider.StopAutospins += ForcedEnableInfoButton;
        }

        protected override void OnStop()
        {
            base.OnStop();

            _machinesEventAggregator.Spin.Unsubscribe(OnSpinButtonPressed);
            _machinesEventAggregator.DisableBottomPanel.Unsubscribe(BottomPanelDisabled);
            _machinesEventAggregator.EnableBottomPanel.Unsubscribe(BottomPanelEnabled);

            _reelStateProvider.StopIdle -= DisableButton;
            _reelStateProvider.StartAutospins -= ForcedDisableInfoButton;
            _reelStateProvider.StopAutospins -= ForcedEnableInfoButton;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<AvailablePriceDto>(
                "BRITEVEX.InGameStoreTopic",
                "BRITEVEX.CalculatedAvailablePrice",
                PreparePriceToolTipOnStart));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:SlotActivities",
                "MachinesEventBusConstants.ShowSecondCurrencyTooltip", OnShowSecondCurrencyTooltip));

            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Calendar", "BRITEVEX.CalendarClosed", OnBonusGameUpdatedSecondCurrency));

            // Manager locks, such as those the bonus free-spin flow sends with its channel name,
            // count the same as aggregator disables; the name itself is ignored.
            _subscriptions.Add(_eventBusService.Subscribe<string>("BRITEVEX.Machines:BottomPanel",
                "BottomPanelLockByManager", BottomPanelLockByManager));
            _subscriptions.Add(_eventBusService.Subscribe<string>("BRITEVEX.Machines:BottomPanel",
                "BottomPanelUnlockByManager", BottomPanelUnLockByManager));

            // All three init transitions rebind the scene nodes, so the button and tooltip are
            // found whichever way the machine starts.
            StateMachine.InitToIdle.Triggered += OnInitTriggered;
            StateMachine.InitToFreeSpinRecovery.Triggered += OnInitTriggered;
            StateMachine.InitToBonusRecovery.Triggered += OnInitTriggered;
            StateMachine.BeginFreeSpins.Entered += FreeSpinsStarted;
            StateMachine.FreeSpinRecovery.Entered += FreeSpinsStarted;

            // Runs on Exited of EndOfFreeSpins, after free spins are left.
            GameEnvironment.GameStateMachine.EndOfFreeSpins.Exited += OnEndOfFreeSpinsEntered;
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();

            StateMachine.InitToIdle.Triggered -= OnInitTriggered;
            StateMachine.InitToFreeSpinRecovery.Triggered -= OnInitTriggered;
            StateMachine.InitToBonusRecovery.Triggered -= OnInitTriggered;

            StateMachine.BeginFreeSpins.Entered -= FreeSpinsStarted;
            StateMachine.FreeSpinRecovery.Entered -= FreeSpinsStarted;

            GameEnvironment.GameStateMachine.EndOfFreeSpins.Exited -= OnEndOfFreeSpinsEntered;

            // The nodes are null if no init transition ran, hence the checks before detaching.
            if(_storeButton != null)
            {
                _storeButton.Clicked -= CloseTooltip;
            }

            if(_toolTip != null)
            {
                ButtonNode btnClose = _toolTip.BfSearch<ButtonNode>("btn_later");
                if(btnClose != null)
                {
                    btnClose.Clicked -= CloseTooltip;
                }

                ButtonNode btnShow = _toolTip.BfSearch<ButtonNode>("btn_sure");
                if(btnShow != null)
                {
                    btnShow.Clicked -= OpenStore;
                }
            }

            base.OnDispose();
        }

        private void OnSpinButtonPressed()
        {
            CloseTooltip();
        }

        private void BottomPanelLockByManager(string featureName)
        {
            BottomPanelDisabled();
        }

        private void BottomPanelUnLockByManager(string featureName)
        {
            BottomPanelEnabled();
        }

        /// <summary>
        /// Example: two disables move the counter from 0 to 2 and disable the button once; one
        /// enable leaves 1 and the button stays off; the second reaches 0 and enables unless
        /// forced.
        /// </summary>
        private void BottomPanelDisabled()
        {
            if(_disableBottomPanelCounter == 0)
            {
                DisableButton();
            }

            ++_disableBottomPanelCounter;
        }

        private void BottomPanelEnabled()
        {
            // An unmatched enable clamps the counter at zero, so it still reaches the enable
            // check.
            --_disableBottomPanelCounter;
            if(_disableBottomPanelCounter < 0)
            {
                _disableBottomPanelCounter = 0;
            }

            if(_disableBottomPanelCounter == 0 && !_forcedDisable)
            {
                EnableButton();
            }
        }
        
        /// <summary>
        /// Enables the button directly, without consulting the disable counter.
        /// </summary>
        private void ForcedEnableInfoButton()
        {
            _forcedDisable = false;
            EnableButton();
        }
        
        private void ForcedDisableInfoButton()
        {
            _forcedDisable = true;
            DisableButton();
        }

        /// <summary>
        /// Stores the data and tries at once; OnShowSecondCurrencyTooltip runs the same check
        /// again, and the pending flag lets the data be used at most once.
        /// </summary>
        private void PreparePriceToolTipOnStart(AvailablePriceDto availablePriceDto)
        {
            _isTooltipPrizeAvailableOnStart = true;
            _availablePriceDtoOnStart = availablePriceDto;
            TryShowTooltipOnStart();
        }

        private void OnShowSecondCurrencyTooltip()
        {
            TryShowTooltipOnStart();
        }

        private void TryShowTooltipOnStart()
        {
            // The flag is cleared before showing, so a second call with the same data does
            // nothing.
            if(_isTooltipPrizeAvailableOnStart && !_freeSpinStarted)
            {
                _isTooltipPrizeAvailableOnStart = false;
                TryShowAvailablePriceToolTip(_availablePriceDtoOnStart);
            }
        }

        private void TryShowAvailablePriceToolTip(AvailablePriceDto availablePriceDto)
        {
            // Both flags must be true; if either is false, nothing changes, not even the visible
            // flag.
            if(availablePriceDto.ContainsAvailablePrice && availablePriceDto.ContainsAvailableOfferByCurrency)
            {
                if(_tooltipVisible)
                    return;

                _toolTip.PostStateMachineEvent("show");
                _tooltipVisible = true;
            }
        }

        /// <summary>
        /// Called when the calendar closes; ignored unless the controller is running and alive, and
        /// skipped when the next spin will be a free spin.
        /// </summary>
        private async void OnBonusGameUpdatedSecondCurrency()
        {
            if (State != ControllerState.Running || !IsControllerAlive) return;
            
            if (!CurrentResponse.Spin.NextSpinWillBeFreeSpin)
            {
                await CheckAvailablePriceResponse();
            }
        }

        /// <summary>
        /// Same price check after free spins end, without the running-state guard.
        /// </summary>
        private async void OnEndOfFreeSpinsEntered()
        {
            if (!CurrentResponse.Spin.NextSpinWillBeFreeSpin)
            {
                await CheckAvailablePriceResponse();
            }
        }
        
        /// <summary>
        /// Requests prices from the store and shows the tooltip only if the controller is still
        /// alive, the request was not canceled, the data is non-null, autospins are not forcing the
        /// button off and an offer by currency exists.
        /// </summary>
        private async System.Threading.Tasks.Task CheckAvailablePriceResponse()
        {
            if(_checkAvailablePriceRequest != null)
                return;
            
            AvailablePriceDto availablePriceDto = null;
            try
            {
                _checkAvailablePriceRequest = _eventBusService.PublishRequest<AvailablePriceDto>("BRITEVEX.InGameStoreTopic",
                    "BRITEVEX.CheckAvailablePrice", null);
                availablePriceDto = await _checkAvailablePriceRequest.Task;
            }
            catch(Exception e)
            {
                // A failed request is logged and leaves the data null, so nothing is shown.
                Log.Error(
                    "Available price cannot be read by PublishRequest(InGameStoreEventBusData.InGameStoreTopic," +
                    "InGameStoreEventBusData.CheckAvailablePrice)", e);
            }
                
            if(IsControllerAlive && _checkAvailablePriceRequest != null && !_checkAvailablePriceRequest.IsCanceled &&
               availablePriceDto != null && !_forcedDisable && availablePriceDto.ContainsAvailableOfferByCurrency)
            {
                TryShowAvailablePriceToolTip(availablePriceDto);
            }
            // Reset after the await on every path, so the next check can start.
            _checkAvailablePriceRequest = null;
        }

        /// <summary>
        /// Hides with the "default" event, then blocks the start-up tooltip from showing.
        /// </summary>
        private void FreeSpinsStarted()
        {
            HideTooltip();
            _freeSpinStarted = true;
        }

        private static string GetGameTypePrefix(global::BRITEVEX.Games.API.Model.GameModel gameModel)
        {
            string gameTypePrefix = string.Empty;
            if(gameModel.IsAdventureRoom)
            {
                gameTypePrefix = "slotoQuest_";
            }
            else if(gameModel.IsEvteriaClub)
            {
                gameTypePrefix = "slotoClub_";
            }
            return gameTypePrefix;
        }

        private void OnInitTriggered(Monosyne.Events.Event e)
        {
            if(_storeButton != null)
            {
                _storeButton.Clicked -= CloseTooltip;
            }
            _storeButton = GameEnvironment.RootScene.BfSearch<ButtonNode>(StoreCalendarButtonId);
            if(_storeButton != null)
            {
                // Init can trigger more than once; the handler from an earlier run was removed above.
                _storeButton.Clicked += CloseTooltip;
            }

            _toolTip = GameEnvironment.RootScene.BfSearch<ControlNode>("tooltip");

            // Each click handler is removed before it is added, so repeated init transitions leave
            // one handler per button.
            ButtonNode btnClose = _toolTip.BfSearch<ButtonNode>("btn_later");
            if(btnClose != null)
            {
                btnClose.Clicked -= CloseTooltip;
                btnClose.Clicked += CloseTooltip;
            }

            ButtonNode btnShow = _toolTip.BfSearch<ButtonNode>("btn_sure");
            if(btnShow != null)
            {
                btnShow.Clicked -= OpenStore;
                btnShow.Clicked += OpenStore;
            }
        }

        /// <summary>
        /// Disables the button before publishing the open request, then hides the tooltip with
        /// "default" rather than "hide".
        /// </summary>
        private void OpenStore()
        {
            DisableButton();
            _eventBusService.PublishSimple("BRITEVEX.InGameStoreTopic", "BRITEVEX.OpenCalendarAndStore");
            HideTooltip();
        }

        /// <summary>
        /// Posts "hide" and is used for spin presses, store-button clicks and the later button;
        /// HideTooltip posts "default" instead.
        /// </summary>
        private void CloseTooltip()
        {
            if(!_tooltipVisible)
                return;
            _toolTip.PostStateMachineEvent("hide");
            _tooltipVisible = false;
        }

        private void HideTooltip()
        {
            if(!_tooltipVisible)
                return;
            _toolTip.PostStateMachineEvent("default");
            _tooltipVisible = false;
        }

        /// <summary>
        /// Posts "dis" for the visual state and sets Disabled; does nothing if the button was not
        /// found.
        /// </summary>
        private void DisableButton()
        {
            if(_storeButton != null)
            {
                _storeButton.PostStateMachineEvent("dis");
                _storeButton.Disabled = true;
            }
        }

        private void EnableButton()
        {
            // Keeps the button disabled during free spins and right after a round that had free
            // spins, even when the counter and forced flag allow enabling.
            if(_storeButton != null && !GameEnvironment.SlotState.IsFreespins && !CurrentResponse.Spin.WasFreeSpinsLastRound)
            {
                _storeButton.PostStateMachineEvent("up");
                _storeButton.Disabled = false;
            }
        }

        private void ReturnToLobby()
        {
            new BackToLobbyCommand(GameEnvironment.SlotEventDispatcher, ArenaDestination.Lobby).Execute();
        }

        private void BonusRestoringStarted()
        {
            ForcedDisableInfoButton();
        }

        private void BonusRestoringFinished()
        {
            ForcedEnableInfoButton();
        }

        private void BonusesStarted()
        {
            ForcedDisableInfoButton();
        }

        private void BonusesFinished()
        {
            ForcedEnableInfoButton();
        }
    }
}
