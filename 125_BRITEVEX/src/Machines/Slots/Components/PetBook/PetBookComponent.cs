/*
 * Drives the slot screen's pet book and pet store entry points. On the init transitions of the
 * slot state machine it finds the book button, store button, store widget, coin text, discount
 * text and buy tooltip in the scene, then enables or disables them as spins, autospins, bonuses
 * and free spins come and go. Config from InitData is resolved per game type in ParseConfig and
 * published as InitializePetBook during OnInitialize, and OnStartAsync completes only when the pet
 * book answers with PetBookInitialized. Buttons are gated by a counter of bottom-panel locks and
 * by a forced-disable flag that holds back only the book button. Store results arrive over the
 * event bus and drive the buy tooltip, the widget's shine and discount states, and the discount
 * label.
 */
using System;
using BRITEVEX.PetBook.API.Dto;
using BRITEVEX.InGameStore.Api.EventBus.Discount;
using SF.Common.Controllers.Infra;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ArtEngine.Core.ArtEngine;
using Core.Controllers.Infra;
using EventBus;
using EventBus.Extensions;
using EventBus.Request.Publish;
using EventBus.Serializable;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
// using Monosyne.Utils.Ext; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Machines.Controllers;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.PetBook.ModulesReferences;
using BRITEVEX.Machines.Slots.Components.PetBook.ModulesReferences.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.StaticAssetsLoadingSettings;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.TextValueFormatter.Model;
using IEventBusPublisher = EventBus.IEventBusPublisher;
using IEventBusSubscriber = EventBus.IEventBusSubscriber;

namespace BRITEVEX.Machines.Slots.Components.PetBook
{
    public class PetBookComponent : SlotComponentBase, IAsyncableStart
    {
        /// <summary>
        /// Node ids are looked up by breadth-first search of the root scene in OnInitTriggered; a
        /// node that is not found leaves its field null.
        /// </summary>
        private const string PetBookButtonId = "open_book_btn";
        private const string PetStoreButtonId = "open_store_btn";
        private const string PetStoreWidgetId = "open_store_widget";
        private const string PetCoinsTextId = "pet_coins_txt";
        private const string DiscountTextId = "txt_store_discount";

        private readonly IEventBusService _eventBusService;
        private readonly IGamesRepository _gameRepository;
        private readonly ISecondCurrencyBalanceService _secondBalanceService;
        private readonly IBonusGameStorage _bonusGameStorage;
        private readonly BetManager _betManager;
        private readonly IInnerCircleAvailableSettings _innerCircleAvailableSettings;

        /// <summary>
        /// Scene nodes stay null until OnInitTriggered runs, and DisableButton and EnableButton
        /// tolerate that.
        /// </summary>
        private ButtonNode _petBookButton;
        private ButtonNode _petStoreButton;

        private ComplexStateButton _petStoreWidget;
        private ControlNode _buyBundleTooltip;
        private BitmapTextNode _petCoinsTxt;
        private BitmapTextNode _discountDisplay;

        /// <summary>
        /// Built by ParseConfig in OnInitialize; OnInGameStoreClosed reads SecondCurrencyKey from
        /// it.
        /// </summary>
        private PetBookInitDataDto _petBookInitDataDto;
        /// <summary>
        /// Raw config saved by InitData, which must run before OnInitialize parses it.
        /// </summary>
        private Dictionary<string, object> _config;
        private readonly MachinesEventAggregator _machinesEventAggregator;
        private readonly IReelStateProvider _reelStateProvider;
        /// <summary>
        /// Set when free spins begin and never cleared in this class, so from then on it blocks the
        /// start tooltip.
        /// </summary>
        private bool _freeSpinStarted;
        /// <summary>
        /// True when the init response says the next spin is a free spin; OnEndOfFreeSpinsEntered
        /// then publishes PetBookRestorePageCompleteBonus once and clears the flag.
        /// </summary>
        private bool _shouldRestoreBonusAfterEndFs;

        /// <summary>
        /// Tracks whether the buy tooltip is up, so show, hide and close post their state event
        /// only when the state really changes.
        /// </summary>
        private bool _tooltipVisible;

        private readonly RangeFormatContainer _rangeFormatContainer;

        /// <summary>
        /// Event-bus subscriptions and pending requests, all disposed in OnDispose.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>
        /// Completed by PetBookInitialized; OnStartAsync hands out its task, so start waits for the
        /// pet book.
        /// </summary>
        private readonly TaskCompletionSource<Unit> _petBookInitializeTask = new TaskCompletionSource<Unit>();

        /// <summary>
        /// Start-tooltip flags: the first is set when CalculatedAvailablePrice arrives and the
        /// second when ShowSecondCurrencyTooltip arrives. TryShowTooltipOnStart needs both, in
        /// either order.
        /// </summary>
        private bool _isTooltipPrizeAveliableOnStart;
        private bool _isNeedShowTooltipOnStart;
        /// <summary>
        /// DTO from the latest CalculatedAvailablePrice; it is shown once both start flags are set.
        /// </summary>
        private AvailablePriceDto _availablePriceDtoOnStart;

        /// <summary>
        /// Number of outstanding bottom-panel locks; the buttons are disabled on the first lock and
        /// enabled again when the count falls back to zero.
        /// </summary>
        private int _disableBottomPanelCounter;

        /// <summary>
        /// While true, EnableButton leaves the book button disabled and
        /// OnBonusGameUpdatedSecondCurrency shows no tooltip; the store button and widget are not
        /// held back by it.
        /// </summary>
        private bool _forcedDisable;

        /// <summary>
        /// Both must be true for the discount state to use the inner-circle suffix: the first comes
        /// from config in InitData, the second from settings at init.
        /// </summary>
        private bool _hasSpecificInnerCircleLabel;
        private bool _isInnerCircleIndicationActive;

        /// <summary>
        /// A single range spanning every int value, so every discount goes through the same "{0}%"
        /// pattern.
        /// </summary>
        private readonly RangeFormatterInfo[] _discountFormatContainer = {
            new RangeFormatterInfo(new FormatRangeInfo(Int32.MinValue, Int32.MaxValue), new SimpleDigitCashRangeFormatter("{0}%"))
        };

        /// <summary>
        /// Only stores dependencies; the games repository is taken from the provider once, here.
        /// </summary>
        public PetBookComponent(IEventBusService eventBusService,
                                IGamesProvider gameProvider, 
                                ISecondCurrencyBalanceService secondBalanceService,
                                MachinesEventAggregator machinesEventAggregator,
                                IReelStateProvider reelStateProvider,
                                IBonusGameStorage bonusGameStorage,
                                BetManager betManager,
                                IInnerCircleAvailableSettings innerCircleAvailableSettings)
        {
            _eventBusService = eventBusService;
            _gameRepository = gameProvider.GamesRepository;
            _secondBalanceService = secondBalanceService;
            _machinesEventAggregator = machinesEventAggregator;
            _reelStateProvider = reelStateProvider;
            _rangeFormatContainer = new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer);
            _bonusGameStorage = bonusGameStorage;
            _betManager = betManager;
            _innerCircleAvailableSettings = innerCircleAvailableSettings;
        }


        /// <summary>
        /// The token is ignored; the returned task completes only when PetBookInitialized arrives
        /// and stays pending if it never does.
        /// </summary>
        public Task<Unit> OnStartAsync(CancellationToken token)
        {
            return _petBookInitializeTask.Task;
        }

        /// <summary>
        /// Hooks the spin and bottom-panel signals and the reel-state events; OnStop removes the
        /// same handlers.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _machinesEventAggregator.Spin.Subscribe(OnSpinButtonPressed);
            _machinesEventAggregator.DisableBottomPanel.Subscribe(BottomPanelDisabled);
            _machinesEventAggregator.EnableBottomPanel.Subscribe(BottomPanelEnabled);
            // The reels leaving idle disables the buttons without touching the lock counter, while
            // reel-state autospins set or clear the forced flag.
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

        private void OnBonusStart(bool isRestore)
        {
            DisableButton();
        }

        private void OnSpinButtonPressed()
        {
            CloseTooltip();
        }

        /// <summary>
        /// The feature name is ignored, so each lock from any feature counts once toward the shared
        /// counter.
        /// </summary>
        private void BottomPanelLockByManager(string featureName)
        {
            BottomPanelDisabled();
        }

        private void BottomPanelUnLockByManager(string featureName)
        {
            BottomPanelEnabled();
        }

        /// <summary>
        /// Counts locks from the bottom panel, the manager, the bonus state and slot autospins.
        /// Example: a bonus start takes the count from 0 to 1 and disables the buttons; autospins
        /// take it to 2; the first release brings it to 1 and nothing changes; the second reaches 0
        /// and EnableButton runs.
        /// </summary>
        private void BottomPanelDisabled()
        {
            if(_disableBottomPanelCounter == 0)
            {
                DisableButton();
            }
            _disableBottomPanelCounter++;
        }

        private void BottomPanelEnabled()
        {
            // An unmatched release is clamped at zero and still calls EnableButton.
            _disableBottomPanelCounter--;
            if(_disableBottomPanelCounter < 0)
            {
                _disableBottomPanelCounter = 0;
            }

            if(_disableBottomPanelCounter == 0)
            {
                EnableButton();
            }
        }

        /// <summary>
        /// Entering and leaving the bonus state go through the counter, so a bonus that ends during
        /// other locks does not re-enable the buttons early.
        /// </summary>
        private void LockOnBonusStart()
        {
            BottomPanelDisabled();
        }

        private void UnlockOnBonusFinish()
        {
            BottomPanelEnabled();
        }

        /// <summary>
        /// Autospins from the slot state count as a lock; reel-state autospin events separately set
        /// the forced flag.
        /// </summary>
        private void StartAutospins()
        {
            BottomPanelDisabled();
        }

        private void StopAutospins()
        {
            BottomPanelEnabled();
        }

        /// <summary>
        /// The flag is cleared before EnableButton runs, so the book button is enabled too.
        /// </summary>
        private void ForcedEnableInfoButton()
        {
            _forcedDisable = false;
            EnableButton();
        }

        /// <summary>
        /// Sets the flag so that later EnableButton calls skip the book button until
        /// ForcedEnableInfoButton runs.
        /// </summary>
        private void ForcedDisableInfoButton()
        {
            _forcedDisable = true;
            DisableButton();
        }

        /// <summary>
        /// Runs on each second-currency update from the bonus game and ignores the payload. It asks
        /// the store for an AvailablePriceDto and awaits the reply, so the code after the await
        /// runs later and has to recheck that the controller is alive.
        /// </summary>
        private async void OnBonusGameUpdatedSecondCurrency(object args)
        {
            if(State != ControllerState.Started || !IsControllerAlive)
            {
                return;
            }

            IRequest<AvailablePriceDto> request = _eventBusService.PublishRequest<AvailablePriceDto>(ReferencesEventBusTopics.InGameStoreTopic, ReferencesEventBusEvents.CheckAvailablePrice);
            // Tracked so OnDispose disposes the pending request along with the subscriptions.
            _subscriptions.Add(request);
            AvailablePriceDto availablePriceDto = await request.Task;
            // Not removed while disposing, when OnDispose is still going through the list.
            if (IsControllerAlive)
                _subscriptions.Remove(request);
            // The tooltip is shown only if the controller survived the wait, the request was not
            // cancelled, a result came back, the book is not force-disabled and no bonus games are
            // pending.
            if(IsControllerAlive && !request.IsCanceled && availablePriceDto != null && !_forcedDisable 
                                 && !_bonusGameStorage.HasBonusGames)
            {
                TryShowAvailablePriceToolTip(availablePriceDto);
            }
        }

        /// <summary>
        /// Handles CalculatedAvailablePrice: stores the DTO for the start tooltip and, if the
        /// widget exists, sets its shine state part at once.
        /// </summary>
        private void PreparePriceToolTipOnStart(AvailablePriceDto availablePriceDto)
        {
            _isTooltipPrizeAveliableOnStart = true;
            _availablePriceDtoOnStart = availablePriceDto;
            TryShowTooltipOnStart();

            if(_petStoreWidget != null)
            {
                // Part 1 of the widget's three-part state is "_shine" when a price is available
                // and empty otherwise.
                string suffix = _availablePriceDtoOnStart.ContainsAvailablePrice ? "_shine" : string.Empty;
                this._petStoreWidget.SetStatePart(1, suffix);
            }
        }

        /// <summary>
        /// Handles CalculatedDiscount: sets widget state part 2 to a discount suffix when the
        /// discount is positive and clears it otherwise, then writes the formatted value to the
        /// label. A zero discount still updates the label.
        /// </summary>
        private void OnUpdateDiscountData(DiscountInfoDto discountInfoDto)
        {
            if(_petStoreWidget != null)
            {
                string suffix = discountInfoDto.Discount > 0 ? GetDiscountSuffix() : string.Empty;
                this._petStoreWidget.SetStatePart(2, suffix);
            }

            if(_discountDisplay != null)
            {
                // A new container is built on each call around the percent formatter, so a
                // discount of 25 is formatted through the "{0}%" pattern.
                string discountBonusText = new RangeFormatContainer(_discountFormatContainer).Format(discountInfoDto.Discount);
                _discountDisplay.ChangeText(discountBonusText);
            }
        }

        /// <summary>
        /// Returns "_discount", or "_discount_inner_circle" when the config asks for a specific
        /// inner-circle label and inner circle is available.
        /// </summary>
        private string GetDiscountSuffix()
        {
            string suffix = "_discount";
            if(_hasSpecificInnerCircleLabel && _isInnerCircleIndicationActive)
            {
                suffix += "_inner_circle";
            }
            return suffix;
        }

        /// <summary>
        /// Handles ShowSecondCurrencyTooltip by setting its flag and trying the start tooltip.
        /// </summary>
        private void OnShowSecondCurrencyTooltip()
        {
            _isNeedShowTooltipOnStart = true;
            TryShowTooltipOnStart();
        }

        /// <summary>
        /// Both flags are cleared before the tooltip is shown, so each pair of signals gives at
        /// most one attempt, and none once free spins have begun.
        /// </summary>
        private void TryShowTooltipOnStart()
        {
            if(_isTooltipPrizeAveliableOnStart && _isNeedShowTooltipOnStart && !_freeSpinStarted)
            {
                _isTooltipPrizeAveliableOnStart = false;
                _isNeedShowTooltipOnStart = false;
                TryShowAvailablePriceToolTip(_availablePriceDtoOnStart);
            }
        }

        /// <summary>
        /// Shows the tooltip only when a price is available and it is not already up; a DTO without
        /// a price changes nothing.
        /// </summary>
        private void TryShowAvailablePriceToolTip(AvailablePriceDto availablePriceDto)
        {
            if(availablePriceDto.ContainsAvailablePrice)
            {
                if(_tooltipVisible)
                {
                    return;
                }
                _buyBundleTooltip.PostStateMachineEvent("show");
                _tooltipVisible = true;
            }
        }

        /// <summary>
        /// Saves the whole config for OnInitialize; when the inner-circle key is absent, the flag
        /// keeps its default of false.
        /// </summary>
        public override void InitData(Dictionary<string, object> data)
        {
            _config = data;

            if(data.ContainsKey("hasSpecificInnerCircleLabel"))
            {
                _hasSpecificInnerCircleLabel = data["hasSpecificInnerCircleLabel"].Bool();
            }
        }

        /// <summary>
        /// Reads each setting through GetData with the game-type prefix. Keys with no value and no
        /// default come back null, which Convert.ToInt32 turns into 0 and Convert.ToString into an
        /// empty string.
        /// </summary>
        private PetBookInitDataDto ParseConfig(Dictionary<string, object> data)
        {
            // GameId must be in the games repository, because the prefix depends on its room type.
            string gameTypePrefix = GetGameTypePrefix(_gameRepository.GetById(GameId));

            string petBookResourceTag = Convert.ToString(GetData(data, "petBookResourceTag", gameTypePrefix));
            string petBookResourcePath = Convert.ToString(GetData(data, "petBookResourcePath", gameTypePrefix));
            string petBookInfoResourcePath = Convert.ToString(GetData(data, "petBookInfoResourcePath", gameTypePrefix));
            string averageTotalBetKey = Convert.ToString(GetData(data, "averageTotalBetKey", gameTypePrefix));
            int averageBetMachineId = Convert.ToInt32(GetData(data, "averageBetMachineId", gameTypePrefix, 0));
            int minPageCount = Convert.ToInt32(GetData(data, "minPageCount", gameTypePrefix));
            int maxPageCount = Convert.ToInt32(GetData(data, "maxPageCount", gameTypePrefix));
            string freeSpinCountKeyFormat = Convert.ToString(GetData(data, "freeSpinCountKeyFormat", gameTypePrefix));
            string duplicateCountKeyFormat = Convert.ToString(GetData(data, "duplicateCountKeyFormat", gameTypePrefix));
            int secondCurrencyKey = Convert.ToInt32(GetData(data, "secondCurrencyKey", gameTypePrefix));
            string pageItemsKeyFormat = Convert.ToString(GetData(data, "pageItemsKeyFormat", gameTypePrefix));
            string[] serverPageIds = GetData(data, "serverPageIds", gameTypePrefix).GetStringArr();
            int itemsPerPageCount = Convert.ToInt32(GetData(data, "itemsPerPageCount", gameTypePrefix));
            int linesCount = Convert.ToInt32(GetData(data, "linesCount", gameTypePrefix, 0));
            string bonusGameType = Convert.ToString(GetData(data, "bonusGameType", gameTypePrefix));
            string[] bookComponentsToSmartBet = GetData(data, "bookComponentsSmartBet", gameTypePrefix).GetStringArr();
            string pageCompleteCountKey = Convert.ToString(GetData(data, "pageCompleteCountKey", gameTypePrefix, string.Empty));

            return new PetBookInitDataDto
            {
                PetBookResourceTag = petBookResourceTag,
                PetBookResourcePath = petBookResourcePath,
                PetBookInfoResourcePath = petBookInfoResourcePath,
                AverageBetKey = averageTotalBetKey,
                AverageBetMachineId = averageBetMachineId,
                MinPageCount = minPageCount,
                MaxPageCount= maxPageCount,
                FreeSpinCountKeyFormat = freeSpinCountKeyFormat,
                DuplicateCountKeyFormat = duplicateCountKeyFormat,
                SecondCurrencyKey = secondCurrencyKey,
                PageItemsKeyFormat = pageItemsKeyFormat,
                ServerPageIds = serverPageIds,
                ItemsPerPageCount = itemsPerPageCount,
                LinesCount = linesCount,
                BonusGameType = bonusGameType,
                BookComponents = bookComponentsToSmartBet,
                PageCompleteCountKey = pageCompleteCountKey,
            };
        }

        /// <summary>
        /// A prefixed key wins over the plain one, and the default is used only when neither
        /// exists. Example: prefix "slotoClub_" with key "linesCount" uses "slotoClub_linesCount"
        /// if present, else "linesCount", else the default. With an empty prefix, both lookups use
        /// the plain key.
        /// </summary>
        private object GetData(Dictionary<string, object> data, string key, string prefix, object defaultValue = null)
        {
            string adventureKey = prefix + key;
            string fixedKey = data.ContainsKey(adventureKey) ? adventureKey : key;
            if(!data.ContainsKey(fixedKey))
            {
                return defaultValue;
            }
            return data[fixedKey];
        }

        /// <summary>
        /// Subscribes to pet book, store, slot-activity and bottom-panel events, then parses and
        /// publishes the config, then hooks the state-machine and slot-state events; OnDispose
        /// undoes all of it.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The subscriptions come before InitializePetBook is published, so replies such as
            // PetBookInitialized have a handler when they arrive.
            _subscriptions.Add(_eventBusService.Subscribe<object>("BRITEVEX.BonusGame", "SecondCurrencyUpdated", OnBonusGameUpdatedSecondCurrency));
            _subscriptions.Add(_eventBusService.SubscribeSimple(ReferencesEventBusTopics.PetBookTopic, ReferencesEventBusEvents.PetBookInitialized, PetBookInitialized));
            _subscriptions.Add(_eventBusService.SubscribeSimple(ReferencesEventBusTopics.PetBookTopic, ReferencesEventBusEvents.PetBookClosed, PetBookClosed));
            _subscriptions.Add(_eventBusService.SubscribeSimple(ReferencesEventBusTopics.PetBookTopic, ReferencesEventBusEvents.PetBookErrorOccured, ReturnToLobby));
            _subscriptions.Add(_eventBusService.SubscribeSimple(ReferencesEventBusTopics.PetBookTopic, ReferencesEventBusEvents.PetBookRestorePageCompleteBonusFinished, BonusRestoringFinished));
            _subscriptions.Add(_eventBusService.SubscribeSimple(ReferencesEventBusTopics.PetBookTopic, ReferencesEventBusEvents.PetBookRestorePageCompleteBonusStarted, BonusRestoringStarted));
            _subscriptions.Add(_eventBusService.SubscribeSimple(ReferencesEventBusTopics.PetBookTopic, ReferencesEventBusEvents.PetBookBonusesFinished, BonusesFinished));
            _subscriptions.Add(_eventBusService.SubscribeSimple(ReferencesEventBusTopics.PetBookTopic, ReferencesEventBusEvents.PetBookBonusesStarted, BonusesStarted));

            // Store broadcasts: the available price feeds the start tooltip and shine state, and
            // the discount feeds the widget and label.
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData(ReferencesEventBusTopics.InGameStoreTopic, ReferencesEventBusEvents.CalculatedAvailablePrice, (AvailablePriceDto availablePriceDto) => PreparePriceToolTipOnStart(availablePriceDto)));
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData(ReferencesEventBusTopics.InGameStoreTopic, ReferencesEventBusEvents.CalculatedDiscount, (DiscountInfoDto discountInfoDto) => OnUpdateDiscountData(discountInfoDto)));
            _subscriptions.Add(_eventBusService.Subscribe<bool>(ReferencesEventBusTopics.InGameStoreTopic, "BRITEVEX.InGameStoreClosed", OnInGameStoreClosed));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "MachinesEventBusConstants.ShowSecondCurrencyTooltip", OnShowSecondCurrencyTooltip));
            _subscriptions.Add(_eventBusService.Subscribe<string>("BRITEVEX.Machines:BottomPanel", "BottomPanelLockByManager", BottomPanelLockByManager));
            _subscriptions.Add(_eventBusService.Subscribe<string>("BRITEVEX.Machines:BottomPanel", "BottomPanelUnlockByManager", BottomPanelUnLockByManager));

            // Relies on _config having been set by InitData.
            _petBookInitDataDto = ParseConfig(_config);
            _eventBusService.SerializeAndPublish(ReferencesEventBusTopics.PetBookTopic, ReferencesEventBusEvents.InitializePetBook, _petBookInitDataDto);

            // Read once at init from the current spin response.
            _shouldRestoreBonusAfterEndFs = CurrentResponse.Spin.NextSpinWillBeFreeSpin;

            // All three init transitions look up the scene nodes; bonus recovery adds its own
            // button handling on top.
            this.StateMachine.InitToIdle.Triggered += OnInitTriggered;
            this.StateMachine.InitToFreeSpinRecovery.Triggered += OnInitTriggered;
            this.StateMachine.InitToBonusRecovery.Triggered += OnBonusRecovery;

            // Entering free spins by either path hides the tooltip and blocks the start tooltip.
            this.StateMachine.BeginFreeSpins.Entered += FreeSpinsStarted;
            this.StateMachine.FreeSpinRecovery.Entered += FreeSpinsStarted;

            this.StateMachine.Bonus.Entering += LockOnBonusStart;
            this.StateMachine.Bonus.Exited += UnlockOnBonusFinish; 

            GameEnvironment.SlotState.StartAutospins += StartAutospins;
            GameEnvironment.SlotState.StopAutospins += StopAutospins;

            // Runs when the end-of-free-spins state is exited.
            GameEnvironment.GameStateMachine.EndOfFreeSpins.Exited += OnEndOfFreeSpinsEntered;

            // Read once here, so later changes to availability are not reflected.
            _isInnerCircleIndicationActive = _innerCircleAvailableSettings.IsAvailable;
        }

        /// <summary>
        /// Disposes subscriptions and pending requests, then unhooks the handlers added in
        /// OnInitialize, before the base dispose runs.
        /// </summary>
        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();

            this.StateMachine.InitToIdle.Triggered -= OnInitTriggered;
            this.StateMachine.InitToFreeSpinRecovery.Triggered -= OnInitTriggered;
            this.StateMachine.InitToBonusRecovery.Triggered -= OnBonusRecovery;

            this.StateMachine.BeginFreeSpins.Entered -= FreeSpinsStarted;
            this.StateMachine.FreeSpinRecovery.Entered -= FreeSpinsStarted;

            this.StateMachine.Bonus.Entering -= LockOnBonusStart;
            this.StateMachine.Bonus.Exited -= UnlockOnBonusFinish;

            GameEnvironment.SlotState.StartAutospins -= StartAutospins;
            GameEnvironment.SlotState.StopAutospins -= StopAutospins;

            GameEnvironment.GameStateMachine.EndOfFreeSpins.Exited -= OnEndOfFreeSpinsEntered;
            base.OnDispose();
        }

        /// <summary>
        /// Publishes the restore request at most once, and only if the init response had a free
        /// spin next.
        /// </summary>
        private void OnEndOfFreeSpinsEntered()
        {
            if(_shouldRestoreBonusAfterEndFs)
            {
                _shouldRestoreBonusAfterEndFs = false;
                _eventBusService.Publish(ReferencesEventBusTopics.PetBookTopic, ReferencesEventBusEvents.PetBookRestorePageCompleteBonus, string.Empty);
            }
        }

        /// <summary>
        /// Hides the tooltip and sets the flag that stops the start tooltip.
        /// </summary>
        private void FreeSpinsStarted()
        {
            HideTooltip();
            _freeSpinStarted = true;
        }

        /// <summary>
        /// Adventure rooms take precedence over club games; any other game gets an empty prefix, so
        /// only plain keys are used.
        /// </summary>
        private string GetGameTypePrefix(GameModel gameModel)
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

        /// <summary>
        /// Guards against a second PetBookInitialized, since SetResult throws on a task that is
        /// already complete; every call still runs EnableButton.
        /// </summary>
        private void PetBookInitialized()
        {
            if(!_petBookInitializeTask.Task.IsCompleted)
            {
                _petBookInitializeTask.SetResult(Unit.Nothing);
            }
            EnableButton();
        }

        private void PetBookClosed()
        {
            EnableButton();
        }

        /// <summary>
        /// Finds the nodes, which force-disables the book button, then clears the flag and enables
        /// the buttons, then disables them again. The buttons end disabled, but a later
        /// EnableButton can re-enable the book button.
        /// </summary>
        private void OnBonusRecovery(Event e)
        {
            OnInitTriggered(e);
            ForcedEnableInfoButton();
            DisableButton();
        }

        /// <summary>
        /// Looks up the nodes and wires the clicks: the book button opens the book; the store
        /// button, the tooltip's "btn_sure" and the widget open the store; "btn_later" closes the
        /// tooltip. The book button starts force-disabled, so it stays off until
        /// ForcedEnableInfoButton runs.
        /// </summary>
        private void OnInitTriggered(Event e)
        {
            _petBookButton = GameEnvironment.RootScene.BfSearch<ButtonNode>(PetBookButtonId);
            _petStoreButton = GameEnvironment.RootScene.BfSearch<ButtonNode>(PetStoreButtonId);
            _petCoinsTxt = GameEnvironment.RootScene.BfSearch<BitmapTextNode>(PetCoinsTextId);

            if (_petBookButton != null)
            {
                _petBookButton.Clicked += OnShowButtonClick;
                ForcedDisableInfoButton();
            }

            if(_petStoreButton != null)
            {
                _petStoreButton.Clicked += OpenPetStore;
            }

            _buyBundleTooltip = GameEnvironment.RootScene.BfSearch<ControlNode>("tooltip");
            // The scene is expected to contain a "tooltip" node, and its buttons are searched
            // inside it.
            ButtonNode closeTooltipButton = _buyBundleTooltip.BfSearch<ButtonNode>("btn_later");
            if (closeTooltipButton != null)
            {
                closeTooltipButton.Clicked += CloseTooltip;
            }

            ButtonNode actionTooltipButton = _buyBundleTooltip.BfSearch<ButtonNode>("btn_sure");
            if (actionTooltipButton != null)
            {
                actionTooltipButton.Clicked += OpenPetStore;
            }

            WidgetNode petStoreWidget = GameEnvironment.RootScene.BfSearch<WidgetNode>(PetStoreWidgetId);
            if(petStoreWidget != null)
            {
                // The widget's state name is built from three parts with "{0}{1}{2}"; the shine
                // and discount handlers set parts 1 and 2.
                _petStoreWidget = new ComplexStateButton(petStoreWidget, "{0}{1}{2}", 3u);
                _petStoreWidget.Clicked += OpenPetStore;
            }

            _discountDisplay = GameEnvironment.RootScene.BfSearch<BitmapTextNode>(DiscountTextId);
        }

        /// <summary>
        /// Disables the buttons and asks the pet book to open with the store; PetBookClosed
        /// re-enables them.
        /// </summary>
        private void OpenPetStore()
        {
            DisableButton();
            _eventBusService.PublishSimple(ReferencesEventBusTopics.PetBookTopic, ReferencesEventBusEvents.OpenPetBookAndPetStore);
            HideTooltip();
        }

        /// <summary>
        /// Refreshes the coin text only after a successful purchase, reading the balance for the
        /// configured currency id.
        /// </summary>
        private void OnInGameStoreClosed(bool wasSuccessfulPurchase)
        {
            if(wasSuccessfulPurchase)
            {
                var secondCurrencyKey = (CurrencyId)_petBookInitDataDto.SecondCurrencyKey;
                double secondCurrency = _secondBalanceService.GetCurrencyBalance(secondCurrencyKey);
                _petCoinsTxt.ChangeText(_rangeFormatContainer.Format(secondCurrency));
            }
        }

        /// <summary>
        /// CloseTooltip posts "hide" (on a spin or the later button), while HideTooltip posts
        /// "default" (on opening the book or store, or on free spins); both do nothing when the
        /// tooltip is not shown.
        /// </summary>
        private void CloseTooltip()
        {
            if(!_tooltipVisible)
            {
                return;
            }
            _buyBundleTooltip.PostStateMachineEvent("hide");
            _tooltipVisible = false;
        }

        private void HideTooltip()
        {
            if(!_tooltipVisible)
            {
                return;
            }
            _buyBundleTooltip.PostStateMachineEvent("default");
            _tooltipVisible = false;
        }

        /// <summary>
        /// Disables the buttons while the book is open; PetBookClosed enables them again.
        /// </summary>
        private void OnShowButtonClick()
        {
            DisableButton();
            HideTooltip();
            _eventBusService.PublishSimple(ReferencesEventBusTopics.PetBookTopic, ReferencesEventBusEvents.OpenPetBook);
        }

        /// <summary>
        /// Posts "dis" and sets Disabled on each button that was found, and disables the widget;
        /// any of them may still be null before OnInitTriggered.
        /// </summary>
        private void DisableButton()
        {
            if(_petBookButton != null)
            {
                _petBookButton.PostStateMachineEvent("dis");
                _petBookButton.Disabled = true;
            }

            if(_petStoreButton != null)
            {
                _petStoreButton.PostStateMachineEvent("dis");
                _petStoreButton.Disabled = true;
            }
            _petStoreWidget?.Disable();
        }

        /// <summary>
        /// The book button is skipped while _forcedDisable is set; the store button and widget are
        /// enabled regardless.
        /// </summary>
        private void EnableButton()
        {
            if(_petBookButton != null && !_forcedDisable)
            {
                _petBookButton.PostStateMachineEvent("up");
                _petBookButton.Disabled = false;
            }

            if(_petStoreButton != null)
            {
                _petStoreButton.PostStateMachineEvent("up");
                _petStoreButton.Disabled = false;
            }
            _petStoreWidget?.Enable();
        }

        /// <summary>
        /// Handles PetBookErrorOccured by sending the player back to the lobby.
        /// </summary>
        private void ReturnToLobby()
        {
            new BackToLobbyCommand(GameEnvironment.SlotEventDispatcher).Execute();
        }

        /// <summary>
        /// Pet book bonus restores and bonus sequences disable all buttons when they start and
        /// enable them when they finish; in between, only the book button is held off by the flag.
        /// </summary>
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
