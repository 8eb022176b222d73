/*
 * Connects a slot game through the event bus to an external calendar, its mini game and an in-game
 * store. It keeps the calendar button, the bottom panel and a GameMania frame and logo in step
 * with the game's state machine. On init it locates scene nodes and publishes setup data for the
 * calendar and the store. The bottom panel is locked on start and unlocked once the mini game ends
 * or a restored mini game is unavailable. When the calendar closes with a free-spin wheel reward,
 * the current response is rewritten to start free spins, and the initial win is credited when free
 * spins begin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using EventBus.Enums;
using EventBus.Extensions;
using JsonParser.Implementation;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Json;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.Model;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Calendar.API.Dto;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.EventBusExtensions.Events.Minigame;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Calendar.ModulesReferences;
using BRITEVEX.Machines.Slots.Components.Calendar.ModulesReferences.Dto;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.UI.Panels;
using XLog;

namespace BRITEVEX.Machines.Slots.Components.Calendar
{
    public class CalendarComponent : SlotComponentBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("CalendarComponent");
        
        /// <summary>
        /// Node names looked up in the root scene by OnInitTriggered.
        /// </summary>
        private const string CalendarButtonId = "calendar_button";
        
        private const string CalendarButtonSoundId = "sound_calendar_button";
        
        private const string GameManiaFrameId = "frame_GM";
        
        private const string GameManiaLogoId = "gameMania_logo";

        private readonly IEventBusService _eventBusService;

        private readonly DataBuilder _mainBuilder;

        private readonly BRITEVEX.Contracts.Balance.IBalanceProvider _balanceProvider;
        
        private readonly BetManager _betManager;

        private readonly IChannelControllable _animationPlayer;

        private ButtonNode _calendarButton;
        
        private ControlNode _calendarButtonSound;

        /// <summary>
        /// These public settings are copied into CalendarInitDataDto and InGameStoreInitDto when an
        /// init transition fires, so they must be set before then.
        /// </summary>
        public string MiniGameId = "69_Fun";
        
        public int MiniGameSkinId = 453;

        /// <summary>
        /// Joined with GameId to form the average-bet key, e.g. GameId 42 gives averageTotalBet_42.
        /// </summary>
        public string AverageBetKeyPrefix = "averageTotalBet_";

        public string CalendarId;

        public string CalendarResourceTag;

        public string MonthResourceTag;

        public string AssetsTag = "evroTecStore";

        public string StoreId = "EvroTecStore";

        public int StoreCurrencyId = (int) CurrencySubtype.InGameStoreFunCoins;

        public int SkinIndex;

        /// <summary>
        /// When true, the initial free-spin win comes from the reward's skuData; otherwise it comes
        /// from its historyInfo.
        /// </summary>
        public bool AverageBetAsFsInitValue;

        public bool IsLeapYear;

        /// <summary>
        /// Initial win parsed from the wheel reward; credited to the balance in OnBeginFreeSpins.
        /// </summary>
        private double _initialFsWinAmount;

        /// <summary>
        /// True from ParseFreeSpinsData until OnBeginFreeSpins consumes it; while set, closing the
        /// calendar leaves the button disabled.
        /// </summary>
        private bool _responseIsModifying;

        /// <summary>
        /// Rewards from the last finished mini game; an empty array lets OnCalendarClosed skip the
        /// reward check.
        /// </summary>
        private object[] _miniGameRewards = new object[0];
        
        private AbstractNode _gameManiaFrame;
        
        private AbstractNode _gameManiaLogo;

        /// <summary>
        /// _isGameMania and _isGameManiaDemo decide whether the GameMania frame and logo show at
        /// all; _isGameManiaActive, set by UnlockCollections, picks show or dis for the logo.
        /// </summary>
        private bool _isGameMania;
        
        private bool _isGameManiaDemo;

        private bool _isGameManiaActive;

        /// <summary>
        /// Event bus subscriptions made in OnInitialize, disposed together in OnDispose.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        private readonly MachinesEventAggregator _machinesEventAggregator;

        /// <summary>
        /// Ensures the calendar's unlock of the bottom panel and cheat area is published only once,
        /// whichever arrives first: the mini game end or the restored-mini-game-unavailable event.
        /// </summary>
        private bool _isBottomPanelUnlockedByFeature = false;

        public CalendarComponent(IEventBusService eventBusService, AnimationPlayerComponent animationPlayerComponent, DataBuilder mainBuilder, BRITEVEX.Contracts.Balance.IBalanceProvider balanceProvider, BetManager betManager, MachinesEventAggregator machinesEventAggregator)
        {
            _eventBusService = eventBusService;
            _mainBuilder = mainBuilder;
            _balanceProvider = balanceProvider;
            _betManager = betManager;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _machinesEventAggregator = machinesEventAggregator;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Disabled and locked under the CalendarComponent name on start; it stays locked until
            // the mini game finishes or a restored mini game is unavailable.
            BottomPanelUtils.DisableBottomPanel(_machinesEventAggregator);
            SwitchBottomPanelByCalendarFeature(true);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // All three init transitions share one handler, so a normal start and free-spin or
            // gift-spin recovery set up the calendar the same way.
            StateMachine.InitToIdle.Triggered += OnInitTriggered;
            StateMachine.InitToFreeSpinRecovery.Triggered += OnInitTriggered;
            StateMachine.InitToGiftSpinRecovery.Triggered += OnInitTriggered;

            // Recovery exit and the normal begin-free-spins exit both count as free spins
            // beginning, which is where a rewritten response's win is credited.
            StateMachine.FreeSpinRecovery.Exited += OnBeginFreeSpins;
            StateMachine.BeginFreeSpins.Exited += OnBeginFreeSpins;
            StateMachine.EndOfFreeSpins.ParamedExited += OnEndOfFreeSpins;
            StateMachine.Stop.Entered += OnStopSpin;
            StateMachine.MakeRequestToStopBeginFreeSpin.Triggered += MakeRequestToStopBeginFreeSpin;

            // Each subscription is kept so OnDispose can release it; the state-machine handlers
            // above are removed separately.
            _subscriptions.Add(_eventBusService.Subscribe<bool>(
                "BRITEVEX.Calendar",
                "BRITEVEX.CalendarAssetsAreLoaded",
                OnCalendarAssetsLoaded));

            _subscriptions.Add(_eventBusService.Subscribe<MiniGameEventData>(
                "BRITEVEX.Collections",
                "BRITEVEX.CollectionsMiniGameRewardAvailable",
                OnMiniGameRewardAvailable));

            // A calendar error, like unavailable mini-game resources, sends the player back to the
            // lobby.
            _subscriptions.Add(_eventBusService.SubscribeSimple(
                "BRITEVEX.Calendar",
                "BRITEVEX.CalendarErrorOccured",
                ReturnToLobby));

            _subscriptions.Add(_eventBusService.SubscribeSimple(
                "BRITEVEX.Calendar",
                "BRITEVEX.CalendarClosed",
                OnCalendarClosed));

            _subscriptions.Add(_eventBusService.Subscribe<MiniGameEventData>(
                ReferencesEventBusTopics.MiniGame,
                "OneClickMiniGameResourcesUnavailable",
                OnMiniGameResourcesUnavailable));

            // The collections unlock flag only changes the GameMania logo's look, so the state is
            // redrawn at once.
            _subscriptions.Add(_eventBusService.Subscribe<bool>(
                "BRITEVEX.Collections",
                "BRITEVEX.UnlockCollections",
                param =>
                {
                    _isGameManiaActive = param;
                    SetGameManiaState();
                }));

            _subscriptions.Add(_eventBusService.Subscribe<bool>(
                ReferencesEventBusTopics.InGameStoreTopic,
                ReferencesEventBusEvents.GameManiaBought,
                OnGameManiaBought));
            
            _subscriptions.Add(_eventBusService.Subscribe<bool>(
                "BRITEVEX.Calendar",
                "BRITEVEX.UpdateGameManiaStateForCurrentDay",
                OnUpdateGameManiaStateForCurrentDay));
            
            _subscriptions.Add(_eventBusService.SubscribeSimple(
                "BRITEVEX.Calendar",
                "BRITEVEX.RestoredMiniGameUnavailable",
                OnRestoredMiniGameUnavailable));

            _subscriptions.Add(_eventBusService.Subscribe<object>(
                ReferencesEventBusTopics.MiniGame,
                ReferencesEventBusEvents.EvroTecWheelMiniGameFinished,
                OnMiniGameEnded));
            
            _subscriptions.Add(_eventBusService.SubscribeSimple(
                ReferencesEventBusTopics.InGameStoreTopic,
                "BRITEVEX.OpenCalendarAndStore",
                OpenCalendarAndStore));
        }

        protected override void OnDispose()
        {
            // Subscriptions are disposed first, then the state-machine handlers are removed, then
            // the base dispose runs.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();

            StateMachine.InitToIdle.Triggered -= OnInitTriggered;
            StateMachine.InitToFreeSpinRecovery.Triggered -= OnInitTriggered;
            StateMachine.InitToGiftSpinRecovery.Triggered -= OnInitTriggered;
            
            StateMachine.FreeSpinRecovery.Exited -= OnBeginFreeSpins;
            StateMachine.BeginFreeSpins.Exited -= OnBeginFreeSpins;
            StateMachine.EndOfFreeSpins.ParamedExited -= OnEndOfFreeSpins;
            StateMachine.Stop.Entered -= OnStopSpin;
            StateMachine.MakeRequestToStopBeginFreeSpin.Triggered -= MakeRequestToStopBeginFreeSpin;
            
            base.OnDispose();
        }
        
        /// <summary>
        /// Free spins are over, so the button is usable again and the calendar is told to start its
        /// mini-game animation.
        /// </summary>
        private void OnEndOfFreeSpins(SpinResponseEx current, SpinResponseEx previous)
        {
            EnableButton();
            _eventBusService.Publish("BRITEVEX.Calendar", "BRITEVEX.StartMiniGameAnim", true);
        }

        private void OnBeginFreeSpins()
        {
            DisableButton();

            // Only a response rewritten from a wheel reward credits the win; the flag is cleared
            // first so a later free-spin start does not credit it again.
            if (_responseIsModifying)
            {
                _responseIsModifying = false;
                _animationPlayer.PlayInTemporaryChannel(new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new WinAmountEvent(_initialFsWinAmount)));
                // The real balance is raised silently by the same amount that the WinAmountEvent
                // above carries.
                _balanceProvider.Balance.SetRealBalanceSilent(_balanceProvider.Balance.RealBalance + _initialFsWinAmount, _initialFsWinAmount);
            }
        }

        private void OnInitTriggered(Event e)
        {
            // Nodes are looked up on every init transition; a missing node stays null and the
            // button and GameMania helpers skip it.
            _calendarButton = GameEnvironment.RootScene.BfSearch<ButtonNode>(CalendarButtonId);
            _calendarButtonSound = GameEnvironment.RootScene.BfSearch<ControlNode>(CalendarButtonSoundId);
            _gameManiaFrame = GameEnvironment.RootScene.BfSearch<AbstractNode>(GameManiaFrameId);
            _gameManiaLogo = GameEnvironment.RootScene.BfSearch<AbstractNode>(GameManiaLogoId);

            // The button starts disabled and is enabled only when the calendar reports its assets
            // loaded.
            if (_calendarButton != null)
            {
                DisableButton();
                _calendarButton.Clicked += OnShowButtonClick;
            }

            var gameIdNumeric = GameId;
            var averageBetKey = AverageBetKeyPrefix + GameId;

            // Argument order must match CalendarInitDataDto's constructor; GameId is passed both
            // raw and inside the average-bet key.
            var initData = new CalendarInitDataDto(
                CalendarId, 
                CalendarResourceTag, 
                MonthResourceTag, 
                gameIdNumeric, 
                averageBetKey, 
                MiniGameId, 
                MiniGameSkinId,
                SkinIndex,
                StoreCurrencyId,
                IsLeapYear);

            _eventBusService.Publish(
                "BRITEVEX.Calendar",
                "BRITEVEX.CalendarComponentInitialized",
                initData);
            
            var storeInitData = new InGameStoreInitDto
            {
                StoreId = StoreId,
                AssetsTag = AssetsTag
            };
            
            _eventBusService.SerializeAndPublish(
                ReferencesEventBusTopics.InGameStoreTopic, 
                ReferencesEventBusEvents.InitInGameStore, 
                storeInitData);

            // GameMania state is first read from the start-game response, the only source where
            // PERSONAL_GM can turn the flag on.
            InitGameManiaLabel();
        }

        private void OnCalendarAssetsLoaded(bool obj)
        {
            // During free spins the button stays disabled; OnEndOfFreeSpins enables it later.
            if (!GameEnvironment.SlotState.IsFreespins)
            {
                EnableButton();
            }
        }

        private void OnMiniGameRewardAvailable(MiniGameEventData obj)
        {
            DisableButton();
        }

        private void OnCalendarClosed()
        {
            // Rewards are checked once and then cleared, so closing the calendar again cannot
            // start free spins twice.
            if (_miniGameRewards != null && _miniGameRewards.Any())
            {
                CheckForReward();
                _miniGameRewards = new object[0];
            }

            // The state machine is resumed on every close, with or without a reward.
            StateMachine.Resume();
            
            // When a reward rewrote the response, the button stays disabled through the coming
            // free spins.
            if(!_responseIsModifying)
                EnableButton();
        }
        
        private void OnMiniGameEnded(object rewards)
        {
            // The rewards array is read from the payload's JSON text and kept until the calendar
            // closes.
            _miniGameRewards = JsonConvert.DeserializeAnonymousType(rewards.ToString(),
                new {rewards = new object[0]}).rewards;

            // The calendar lock is released here at most once, tracked by
            // _isBottomPanelUnlockedByFeature.
            if (!_isBottomPanelUnlockedByFeature)
            {
                SwitchBottomPanelByCalendarFeature(false);
                _isBottomPanelUnlockedByFeature = true;
            }
        }
        
        private void CheckForReward()
        {
            // Only the first GOODS reward whose skuId is the free-spin round wheel is used; the
            // loop returns after it, and the log line runs only when none matched.
            foreach (var reward in _miniGameRewards)
            {
                var parsedReward = JsonConvert.DeserializeAnonymousType(reward.ToString(),
                    new {rewardType = string.Empty, info = new object()});

                if (parsedReward.rewardType == "GOODS")
                {
                    var goodsData = JsonConvert.DeserializeAnonymousType(parsedReward.info.ToString(),
                        new {skuId = -1, skuData = new object(), historyInfo = new object()});
                    
                    if (goodsData.skuId == (int) SkuId.FreeSpinRoundWheel)
                    {
                        ParseFreeSpinsData(goodsData.skuData, goodsData.historyInfo);
                        
                        return;
                    }
                }
            }
            
            Log.Info($"CalendarComponent. There is no reward with skuId = {SkuId.FreeSpinRoundWheel}");
        }
        
        private void ParseFreeSpinsData(object skuDataObject, object historyInfoObject)
        {
            Log.Info("CalendarComponent. Parse FreeSpins data is started");
            
            // amount serves as both the free-spin count and the free-spin amount passed on.
            var skuData = JsonConvert.DeserializeAnonymousType(skuDataObject.ToString(),
                new {amount = 0, totalBetValue = 0.0, fsMode = -1, initWinAmount = 0.0});

            var freeSpinsCount = skuData.amount;
            var freeSpinModeId = skuData.fsMode;
            var freeSpinsAmount = skuData.amount;
            var totalBetValue = skuData.totalBetValue;
            
            var historyInfo = JsonConvert.DeserializeAnonymousType(historyInfoObject.ToString(), new {initWinAmount = 0.0});
            // Example: with AverageBetAsFsInitValue false and historyInfo initWinAmount 2.5,
            // _initialFsWinAmount is 2.5 whatever skuData holds.
            _initialFsWinAmount = AverageBetAsFsInitValue ? skuData.initWinAmount : historyInfo.initWinAmount;

            Log.Info($"CalendarComponent. Parsed FreeSpins data: freeSpinsCount = {freeSpinsCount}, freeSpinModeId = {freeSpinModeId}, freeSpinsAmount = {freeSpinsAmount}, totalBetValue = {totalBetValue}");
            
            // Set before the response is rewritten, so OnBeginFreeSpins and OnCalendarClosed see
            // the pending credit.
            _responseIsModifying = true;
            
            ModifyResponseForStartFreeSpins(freeSpinsCount, freeSpinModeId, freeSpinsAmount, totalBetValue);
        }
        
        private void ModifyResponseForStartFreeSpins(int freeSpinsCount, int freeSpinModeId, int freeSpinsAmount, double totalBetValue)
        {
            var modifiedParams = new ModifyResponseDto();
            
            // The free-spin block of the current response is replaced with the reward's count,
            // mode, initial win and amount.
            modifiedParams.ModifyFreeSpinData = new ReplaceFreeSpins(freeSpinsCount, freeSpinModeId, _initialFsWinAmount, freeSpinsAmount);

            ResponseModifier.Modify(CurrentResponse, modifiedParams);
            
            // The rebuild is skipped when no builder was supplied.
            _mainBuilder?.Build(CurrentResponse);
            
            // The wheel's bet becomes both the bet manager's total bet and the response's, so the
            // two agree.
            SetTotalBetValue(totalBetValue);
        }
        
        private void SetTotalBetValue(double totalBetValue)
        {
            _betManager.SetTotalBet(totalBetValue);
            CurrentResponse.Bet.TotalBet = totalBetValue;
        }

        private void OnShowButtonClick()
        {
            // Disabled at once so a repeated click cannot queue a second press; the press event is
            // published only after the WaitStateAction for play on the sound node's state machine
            // completes.
            DisableButton();
            
            _animationPlayer.PlayInTemporaryChannel(new SeriesAction(
                new WaitStateAction("play", new StateMachineSource(() => _calendarButtonSound.StateMachine)),
                new FuncIntervalAction(() => _eventBusService.Publish("BRITEVEX.Calendar", "BRITEVEX.CalendarButtonPressed", true), true)));
        }

        /// <summary>
        /// The dis state event and the Disabled flag are set together so the look and the input
        /// agree; nothing happens when the button was not found.
        /// </summary>
        private void DisableButton()
        {
            if (_calendarButton != null)
            {
                _calendarButton.PostStateMachineEvent("dis");
                _calendarButton.Disabled = true;
            }
        }
        
        private void EnableButton()
        {
            if (_calendarButton != null)
            {
                _calendarButton.PostStateMachineEvent("up");
                _calendarButton.Disabled = false;
            }
        }
        
        private void ReturnToLobby()
        {
            new BackToLobbyCommand(GameEnvironment.SlotEventDispatcher, ArenaDestination.BrandedSlot).Execute();
        }
        
        private void OnMiniGameResourcesUnavailable(MiniGameEventData miniGameEventData)
        {
            ReturnToLobby();
        }
        
        private void InitGameManiaLabel()
        {
            // isInit defaults to true, so PERSONAL_GM from the start-game response may turn
            // GameMania on.
            UpdateGameManiaState(StartGameResponse.FeatureStates);
        }

        private void OnStopSpin()
        {
            // After each spin stop isInit is false: PERSONAL_GM cannot turn GameMania on, but an
            // absence of GameMania feature states turns it off.
            UpdateGameManiaState(CurrentResponse.FeatureStates, false);
        }
        
        private void MakeRequestToStopBeginFreeSpin(Event obj)
        {
            DisableButton();
        }
        
        private void UpdateGameManiaState(NreFeatureState[] featureStates, bool isInit = true)
        {
            // The demo flag is rebuilt from scratch on each call, while _isGameMania keeps its
            // value unless set below.
            _isGameManiaDemo = false;
           
            var gameManiaStates = featureStates.ByFeatureType("PERSONAL_GAME_MANIA").ToArray();
            
            if(gameManiaStates.Length > 0)
            {
                foreach (var state in gameManiaStates)
                {
                    // Each state's first value is parsed as a JSON array of strings, e.g.
                    // ["PERSONAL_GM_DEMO"] at a spin stop sets only the demo flag.
                    var gameManiaValues = JsonDeserializer.Deserialize<JArray>(state.Values.First().value).Select(x => x.Value<string>()).ToArray();

                    if(gameManiaValues.Length > 0)
                    {
                        foreach (var gameManiaValue in gameManiaValues)
                        {
                            if (gameManiaValue == "PERSONAL_GM" && isInit)
                            {
                                _isGameMania = true;
                            }
                            else if (gameManiaValue == "PERSONAL_GM_DEMO")
                            {
                                _isGameManiaDemo = true;
                            }
                        }   
                    }
                }
            }
            else
            {
                // No GameMania feature state at all clears _isGameMania.
                _isGameMania = false;
            }
            
            SetGameManiaState();
        }

        private void SetGameManiaState()
        {
            // Example: _isGameMania true and _isGameManiaActive false gives frame show and logo
            // dis; both GameMania flags false gives default for each node.
            var isGameMania = _isGameMania || _isGameManiaDemo;
            _gameManiaFrame?.PostStateMachineEventAsync(isGameMania ? "show" : "default");
            _gameManiaLogo?.PostStateMachineEventAsync(isGameMania
                ? _isGameManiaActive ? "show" : "dis"
                : "default");
        }

        private void OnGameManiaBought(bool isGameManiaDemo)
        {
            // A purchase only sets flags, never clears them; the next UpdateGameManiaState or day
            // update may clear them.
            if (isGameManiaDemo)
                _isGameManiaDemo = true;
            else
                _isGameMania = true;
            SetGameManiaState();
        }

        private void OnUpdateGameManiaStateForCurrentDay(bool isGameManiaOnCurrentDay)
        {
            // The calendar's per-day value overwrites _isGameMania directly and leaves the demo
            // flag untouched.
            _isGameMania = isGameManiaOnCurrentDay;
            SetGameManiaState();
        }
        
        private void OnRestoredMiniGameUnavailable()
        {
            // With no restored mini game to finish, the panel is enabled and the calendar lock
            // released right away.
            BottomPanelUtils.EnableBottomPanel(_machinesEventAggregator);
            
            if (!_isBottomPanelUnlockedByFeature)
            {
                SwitchBottomPanelByCalendarFeature(false);
                _isBottomPanelUnlockedByFeature = true;
            }
        }

        /// <summary>
        /// Lock or unlock is published on the bottom-panel topic for both the panel and the cheat
        /// area, with CalendarComponent as the payload.
        /// </summary>
        private void SwitchBottomPanelByCalendarFeature(bool lockPanel)
        {
            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", 
                lockPanel
                    ? "BottomPanelLockByManager"
                    : "BottomPanelUnlockByManager",
                "CalendarComponent");
            
            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", 
                lockPanel
                    ? "CheatAreaLockByManager"
                    : "CheatAreaUnLockByManager",
                "CalendarComponent");
        }
        
        private void OpenCalendarAndStore()
        {
            // Opens the calendar and then the store in sequence in a temporary channel, without
            // the button-sound wait used by OnShowButtonClick.
            _animationPlayer.PlayInTemporaryChannel(new SeriesAction(
                new FuncIntervalAction(() => _eventBusService.Publish("BRITEVEX.Calendar", "BRITEVEX.CalendarButtonPressed", true), true),
                new FuncIntervalAction(() => _eventBusService.PublishSimple(ReferencesEventBusTopics.InGameStoreTopic, ReferencesEventBusEvents.ShowInGameStore), true)));
        }
    }
}
