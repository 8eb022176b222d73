/*
 * Runs a slot machine's spin cycle. GameStateMachineComponent builds the game state machine and
 * slot state provider, sends spin requests to the game API, and links the cheat area, reels and
 * event bus together. A swipe or an aggregator Spin event reaches DoSpin, which dispatches a spin
 * event and, once per spin, announces StartSpin so other machines on the device spin too.
 * DoRequest, handed to the state machine as its spin requestor, fetches the response, records it,
 * checks it for play in another session and raises it to listeners. Entering the Stop state clears
 * the per-spin flag and reports the stop. Two smaller components set up a hiding wild activator
 * and an icon enumerator seeded from the start-game response.
 */
namespace BRITEVEX.Machines.Slots.Components
{
    using global::Autofac;
    using global::Core.Events;
    using global::Core.Utils;
    using global::EventBus;
    using global::EventBus.Extensions;
    using global::ReelsEngine;
    using global::ReelsEngine.BaseGame.StateMachine;
    using global::ReelsEngine.BaseGame.StateMachine.States;
    using global::ReelsEngine.ObjectModel.Trackers.BaseTrackers;
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using MyToys.Common;
    using MyToys.Components;
    using Melretix.Localization.Api;
    using SF.Common;
    using SF.Common.Fields;
    using SF.Common.Logging;
    // using SF.Common.Math; (a namespace the program does not hold; nothing of it is used here)
    using SF.Common.Model.Game;
    using SF.Common.UI;
    using SF.Common.Utils;
    using SF.Common.View;
    using BRITEVEX.AutofacExtensions.Factories;
    using BRITEVEX.EventBusExtensions.Events;
    using SM.GameCommon.CanvasScrollRectRenderTarget;
    using SM.GameCommon.Reels;
    using BRITEVEX.GameNRE.Model;
    using BRITEVEX.MAAS.Core.Migration;
    using BRITEVEX.Machines.Controllers.Events;
    using BRITEVEX.Machines.Networking.Common;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components.Balance;
    using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
    using BRITEVEX.Machines.Slots.Components.Collectible.Wild;
    using BRITEVEX.Machines.Slots.Components.Infra;
    using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine.Systems;
    using BRITEVEX.Machines.Slots.Components.MultiEngine;
    using BRITEVEX.Machines.Slots.Games.Common;
    using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
    using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
    using BRITEVEX.Machines.UI.Controls;
    using BRITEVEX.Machines.Users.Models;
    using BRITEVEX.Machines.Utils;
    using BRITEVEX.Shared.Machines.Dto;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    // using UI.Elements; (a namespace the program does not hold; nothing of it is used here)
    using XLog;

    /// <summary>
    /// Its public flags (NeedCheckMultisession, UseLockControlManager, SafeUnlockControlManager,
    /// SetJackpotChangeBetOnIdleEntering) are read only when used, but UseLockControlManager must
    /// be set before OnInitialize, because the lock manager is built there and OnEnableCheatArea
    /// and OnDisableCheatArea pick their branch from the same flag.
    /// </summary>
    public class GameStateMachineComponent : SlotComponentBase,
        ISpinRequestor<SpinResponseEx>
    {
        protected static readonly Logger Log = LogManager.Default.GetLogger(nameof(GameStateMachineComponent));

        public bool NeedCheckMultisession = false;
        public bool UseLockControlManager = false;
        public bool SafeUnlockControlManager;

        /// <summary>
        /// Per slot number, whether this instance has already published StartSpin for the spin
        /// under way. Only the keys -1, 1, 2 and 3 can publish, because DoSpin checks ContainsKey
        /// first. DoStopReels sets the flag back to false through the indexer, which also adds a
        /// key that was missing.
        /// </summary>
        private Dictionary<int, bool> _gameCounter = new Dictionary<int, bool>
        {
            { -1, false },
            { 1, false },
            { 2, false },
            { 3, false }
        };

        protected readonly Game _game;
        protected readonly IGameApiProvider _gameApiProvider;
        protected readonly BetManager arpc;
        protected readonly IExecutionStrategies _executionStrategies;
        protected readonly MachinesExecutionStrategies _machinesExecutionStrategies;
        protected readonly IIgnoreBonusGame _startBonusGameComponent;
        protected readonly MachinesEventAggregator _machinesEventAggregator;
        protected readonly BalanceDeltaCalculatorComponent _balanceDeltaCalculator;
        private readonly FeatureManagerComponent _featureManagerComponent;
        private readonly ICommandFactory _commandFactory;

        protected AbstractCheatArea _cheatArea;
        protected readonly UIFactory _uiFactory;
        private bool _canSwipe;
        protected readonly ConnectionLostErrorHandler _connectionLostErrorHandler;
        private IMultiEngineSwitcher _switcher;
        private IReelCheatConfig _reelCheatConfig;
        private ResponseHolder<SpinResponseEx> _responseHolder;
        private readonly IEventBusService _eventBusService;
        private bool _isScatterValueHardcoded;
        private bool _customScatterValue;

        private List<IDisposable> _subscribers;

        private LockControlManager _lockControlManager;
        
        private IDisposable _subscriberSpin;
        private IDisposable _subscriberBet;
        private IDisposable _subscriberJackpotChangeBet;
        
        public bool SetJackpotChangeBetOnIdleEntering = true;

        /// <summary>
        /// All services come from the holder. The three event-bus subscriptions are made here
        /// rather than in OnInitialize, are skipped when the holder has no event bus, and are
        /// disposed in OnDispose.
        /// </summary>
        public GameStateMachineComponent(
            ServiceComponentsHolder serviceComponentsHolder,
            ICommandFactory commandFactory,
            FeatureManagerComponent featureManagerComponent)
        {
            _game = serviceComponentsHolder.Game;
            _gameApiProvider = serviceComponentsHolder.GameApiProvider;
            arpc = serviceComponentsHolder.BetManager;
            _executionStrategies = serviceComponentsHolder.ExecutionStrategies;
            _machinesExecutionStrategies = serviceComponentsHolder.MachinesExecutionStrategies;
            _startBonusGameComponent = serviceComponentsHolder.StartBonusGameComponent;
            _machinesEventAggregator = serviceComponentsHolder.MachinesEventAggregator;
            _balanceDeltaCalculator = serviceComponentsHolder.BalanceDeltaCalculator;
            _uiFactory = serviceComponentsHolder.UIFactory;
            _connectionLostErrorHandler = serviceComponentsHolder.ConnectionLostErrorHandler;
            _commandFactory = commandFactory;
            _featureManagerComponent = featureManagerComponent;
            _eventBusService = serviceComponentsHolder.EventBusService;
            _subscriberSpin = _eventBusService?.Subscribe<SlotSpinDto>(MachinesEventBusChannels.MachinesActivity,
                MachinesEventBusChannels.MachinesActivityEvents.StartSpin, DoSpinWrapper);
            _subscriberBet = _eventBusService?.Subscribe<SlotSpinDto>(EventBusChannels.TotalBetChannelName,
                EventBusChannels.TotalBetEvents.ChangeBet, СhangeTotalBet);
            _subscriberJackpotChangeBet = _eventBusService?.SubscribeSimple(MachinesEventBusChannels.MachinesActivity,
                MachinesEventBusChannels.MachinesActivityEvents.OnEnteringIdle, OnEnteringIdle);
        }

        public BalanceDeltaCalculatorComponent BalanceDeltaCalculator => _balanceDeltaCalculator;

        public void SetSwitcher(IMultiEngineSwitcher switcher)
        {
            _switcher = switcher;
        }

        /// <summary>
        /// With no switcher set, each read returns a new single-engine switcher, so one set through
        /// SetSwitcher is the only instance that persists.
        /// </summary>
        public virtual IMultiEngineSwitcher Switcher =>
            _switcher ?? new MultiEngineSwitcherForSingleEngine();

        /// <summary>
        /// The setter copies the value to the cheat area, so the area's own swipe handling and
        /// OnSwipe's check stay in step. Assigning it before a cheat area exists only sets the
        /// field.
        /// </summary>
        protected bool CanSwipe
        {
            get => _canSwipe;
            set
            {
                _canSwipe = value;
                if (_cheatArea != null)
                {
                    _cheatArea.CanSwipe = value;
                }
            }
        }

        /// <summary>
        /// Order matters here. The response holder is seeded with StartGameResponse before the
        /// state machine is built, and CreateSlotStateProvider reads
        /// GameEnvironment.GameStateMachine, so it has to come after it. CreateCheatArea reads
        /// _reelCheatConfig, so SetReelCheatConfig only takes effect if it is called before
        /// initialization.
        /// </summary>
        protected override void OnInitialize()
        {
            _responseHolder = new ResponseHolder<SpinResponseEx>();
            GameEnvironment.ResponseHolder = new ResponseHolder(_responseHolder);
            _responseHolder.CurrentResponse = StartGameResponse;

            GameEnvironment.GameStateMachine = CreateGameStateMachine();
            GameEnvironment.SlotState = CreateSlotStateProvider();

            _cheatArea = CreateCheatArea();
            if (_cheatArea != null)
            {
                _cheatArea.Swipe += OnSwipe;
                _cheatArea.LongTouch += CustomCheatPressed;
            }

            // Set after the cheat area exists so the setter passes the value on to it.
            CanSwipe = true;

            // These subscriptions end with DisposeToken. Spin and Stop from the aggregator reach
            // DoSpin and DoStop directly, without the slot-number checks that DoSpinWrapper
            // applies.
            _machinesEventAggregator.EnableChaetArea.SubscribeWithCancellation(OnEnableCheatArea, DisposeToken);
            _machinesEventAggregator.DisableCheatArea.SubscribeWithCancellation(OnDisableCheatArea, DisposeToken);
            _machinesEventAggregator.Spin.SubscribeWithCancellation(DoSpin, DisposeToken);
            _machinesEventAggregator.Stop.SubscribeWithCancellation(DoStop, DisposeToken);

            InitializeScatterLogs();

            // Under the lock manager, swiping is held off while any feature holds a lock. The
            // HoldAction sets CanSwipe to false on Hold and back to true on Release, and the
            // manager triggers those through its first and second callbacks. Bottom-panel events
            // then lock and unlock by feature name.
            if (UseLockControlManager)
            {
                _subscribers = new List<IDisposable>();
                var enableHoldAction = new HoldAction(
                    () => { CanSwipe = false; },
                    () => { CanSwipe = true; }, false);

                _lockControlManager = new LockControlManager(nameof(GameStateMachineComponent),
                    () => enableHoldAction.Hold(), () => enableHoldAction.Release());

                _subscribers.Add(_eventBusService?.Subscribe<string>(MachinesEventBusChannels.BottomPanel,
                    BpEventBusEvents.CheatAreaLockByManager, _lockControlManager.Lock));

                _subscribers.Add(_eventBusService?.Subscribe<string>(MachinesEventBusChannels.BottomPanel,
                    BpEventBusEvents.CheatAreaUnLockByManager, UnLockByControlManager));
            }
        }

        /// <summary>
        /// With SafeUnlockControlManager on, an unlock from a feature that does not hold a lock is
        /// dropped, so it cannot release locks held by others. With it off, every request is passed
        /// to UnLock.
        /// </summary>
        private void UnLockByControlManager(string featureName)
        {
            if (SafeUnlockControlManager && !_lockControlManager.IsLockedBy(featureName))
            {
                return;
            }

            _lockControlManager.UnLock(featureName);
        }

        /// <summary>
        /// Handler for the FreeSpin state's Entered event, hooked in OnStart. It publishes
        /// FreeSpinStarted on the machines-activity channel.
        /// </summary>
        private void OnFreespin()
        {
            _eventBusService.PublishSimple(MachinesEventBusChannels.MachinesActivity,
                MachinesEventBusChannels.MachinesActivityEvents.FreeSpinStarted);
        }

        // Hooked on each start, as OnStop unhooks them on each stop (a restarted slot still reports its stops).
        protected override void OnStart()
        {
            base.OnStart();
            if (GameEnvironment.GameStateMachine.Stop != null)
            {
                GameEnvironment.GameStateMachine.Stop.Entered += DoStopReels;
            }

            if (GameEnvironment.GameStateMachine.FreeSpin != null)
            {
                GameEnvironment.GameStateMachine.FreeSpin.Entered += OnFreespin;
            }
        }

        /// <summary>
        /// This mirrors OnStart, removing the same two handlers with the same null checks before
        /// the base stop runs.
        /// </summary>
        protected override void OnStop()
        {
            if (GameEnvironment.GameStateMachine.Stop != null)
            {
                GameEnvironment.GameStateMachine.Stop.Entered -= DoStopReels;
            }

            if (GameEnvironment.GameStateMachine.FreeSpin != null)
            {
                GameEnvironment.GameStateMachine.FreeSpin.Entered -= OnFreespin;
            }

            base.OnStop();
        }

        /// <summary>
        /// The lock-manager subscriptions are disposed and the list cleared, then the three
        /// constructor subscriptions are disposed, before the base class tears down.
        /// </summary>
        protected override void OnDispose()
        {
            _subscribers?.DisposeAll();
            _subscribers?.Clear();
            _lockControlManager = null;

            _subscriberSpin?.Dispose();
            _subscriberBet?.Dispose();
            _subscriberJackpotChangeBet?.Dispose();
            
            base.OnDispose();
        }

        /// <summary>
        /// The handlers log the start and end of a scatter game with GameId. Entering Idle raises
        /// the aggregator's EnteringIdle event.
        /// </summary>
        protected virtual void InitializeScatterLogs()
        {
            StateMachine.Scatter.Entering += () =>
                Log.Info(LogCategory.Machine | LogCategory.Event, $"Start scatter game #{GameId}");

            StateMachine.Scatter.Exited += () =>
                Log.Info(LogCategory.Machine | LogCategory.Event, $"End scatter game #{GameId}");

            StateMachine.Idle.Entering += () => { _machinesEventAggregator.EnteringIdle.Raise(); };
        }

        /// <summary>
        /// The bet calculator is resolved from Scope on each event. When HigherOrEqual is true, the
        /// total bet is moved to at least JackpotParam.Bet. Otherwise it is moved to at most that
        /// bet, with DecreaseLine passed along.
        /// </summary>
        private void СhangeTotalBet(SlotSpinDto dto)
        {
            var betCalculator = Scope.Resolve<IBetCalculator>();
            
            if (dto.JackpotParam.HigherOrEqual)
            {
                betCalculator.ChangeTotalBetHigherOrEqualThen(dto.JackpotParam.Bet);
                
            }
            else
            {
                betCalculator.ChangeTotalBetLowerOrEqualThen(dto.JackpotParam.Bet, dto.JackpotParam.DecreaseLine);
            }
        }

        protected virtual SlotStateProvider CreateSlotStateProvider()
        {
            return new SlotStateProvider(GameEnvironment.GameStateMachine);
        }

        /// <summary>
        /// The cheat area is sized from one symbol's width and the whole slot's height, covers
        /// ReelCount reels, and is attached under the icons-holder node found by a breadth-first
        /// search of the root scene.
        /// </summary>
        protected virtual AbstractCheatArea CreateCheatArea()
        {
            var cheatArea = new CheatArea(_game,
                new Size((int) GameEnvironment.ReelConfig.SymbolSize.X, (int) GameEnvironment.ReelConfig.SlotSize.Y),
                GameEnvironment.ReelConfig.ReelCount, _reelCheatConfig);

            GameEnvironment.RootScene
                .BfSearch<ContainerNode>(SlotMapConstants.IconsHolderName)
                .AddChild(cheatArea);

            return cheatArea;
        }

        /// <summary>
        /// With the lock manager, disabling becomes a lock under LockControlManager.IgnoreCase and
        /// enabling becomes the matching unlock, so these requests share the manager's lock rules
        /// with the feature locks. Without it, CanSwipe is set directly.
        /// </summary>
        protected virtual void OnDisableCheatArea()
        {
            if (UseLockControlManager)
            {
                _lockControlManager.Lock(LockControlManager.IgnoreCase);
            }
            else
            {
                CanSwipe = false;
            }
        }

        protected virtual void OnEnableCheatArea()
        {
            if (UseLockControlManager)
            {
                _lockControlManager.UnLock(LockControlManager.IgnoreCase);
            }
            else
            {
                CanSwipe = true;
            }
        }

        public void CustomCheatPressed()
        {
            // do custom action when press cheat area 
        }


        /// <summary>
        /// The component passes itself as the spin requestor, so the state machine gets spin
        /// responses from DoRequest.
        /// </summary>
        protected virtual GameStateMachine<SpinResponseEx> CreateGameStateMachine()
        {
            return new GameStateMachine<SpinResponseEx>(
                _game, GameEnvironment.RootScene.GetFramePulse(), this);
        }

        /// <summary>
        /// Handler for StartSpin from the event bus. It returns at once unless IsW4 is true.
        /// </summary>
        protected void DoSpinWrapper(SlotSpinDto dto)
        {
            if (!IsW4)
            {
                return;
            }

            // Slot numbers 1 to 3 are the machines this device can show together; a request from
            // any other of those numbers starts a spin here. A number above 3, or this machine's
            // own number, is ignored.
            const int maxDeviceSlotNumber = 3;
            if (dto.SlotNumber == GameNumber || dto.SlotNumber > maxDeviceSlotNumber)
            {
                return;
            }

            DoSpin();
        }

        /// <summary>
        /// The dispatched event says whether the spin is a free spin or a respin. Example: machine
        /// 1 spins with its flag clear, sets it and publishes StartSpin with SlotNumber 1. Machine
        /// 2 gets it through DoSpinWrapper and spins, and because its own flag is clear it
        /// publishes SlotNumber 2. Machine 1 then runs DoSpin again from that message, but its flag
        /// is already set, so it publishes nothing more until DoStopReels clears it.
        /// </summary>
        protected virtual void DoSpin()
        {
            DispatchBubblingEvent(new DoSpinEvent(GameEnvironment.SlotState.IsFreespins ||
                                                  GameEnvironment.SlotState.IsRegularRespin ||
                                                  GameEnvironment.SlotState.IsFreespinRespin));

            if (_gameCounter.ContainsKey(GameNumber) && _gameCounter[GameNumber] == false)
            {
                _gameCounter[GameNumber] = true;
                _eventBusService.Publish(MachinesEventBusChannels.MachinesActivity,
                    MachinesEventBusChannels.MachinesActivityEvents.StartSpin, new SlotSpinDto
                    {
                        SlotNumber = GameNumber
                    });
            }
        }

        /// <summary>
        /// Runs when the Stop state is entered. It reopens this machine's StartSpin announcement
        /// for the next spin and publishes SpinStopped.
        /// </summary>
        protected void DoStopReels()
        {
            _gameCounter[GameNumber] = false;

            _eventBusService.PublishSimple(MachinesEventBusChannels.MachinesActivity,
                MachinesEventBusChannels.MachinesActivityEvents.SpinStopped);
        }

        protected virtual void DoStop()
        {
            StateMachine.DoStop();
        }

        /// <summary>
        /// The cheat is read and reset before the request. PastWheelActivity is sent as PastWheel
        /// and stays on the cheat area for later spins, while any other cheat is sent once and then
        /// set back to Default. A cancelled result opens the arena, and an invalid one, from the
        /// bonus-restore path, returns default. A cancellation exception also returns default
        /// without publishing SpinFailed. Any other exception publishes SpinFailed and is rethrown.
        /// </summary>
        public virtual async Task<SpinResponseEx> DoRequest()
        {
            var isPastWheelActivityCheat = _cheatArea.Cheat == SpinCheat.PastWheelActivity;

            var slotResponseCheat = isPastWheelActivityCheat ? SpinCheat.PastWheel : _cheatArea.Cheat;

            _cheatArea.Cheat = isPastWheelActivityCheat ? SpinCheat.PastWheelActivity : SpinCheat.Default;
            try
            {
                var result = await GetMachinesRequestResult(slotResponseCheat, null, null);
                if (result.IsCancelled)
                {
                    //Async method throw exception if cancelled, so there is other reason for it
                    DispatchBubblingEvent(OpenArenaEvent.Default);
                    return default;
                }

                if (result.IsInvalid)
                {
                    return default;
                }

                // The steps on a valid response run in this order: icon replacement, holder
                // update, the awaited multisession and feature analysis, balance delta, then the
                // SpinResponse event.
                ProcessIconReplacement(result.Result);
                UpdateResponseHolder(result.Result);

                await AnalyzeResponseTrackMultisession(result.Result);

                _balanceDeltaCalculator.CalculateBalance(result.Result);
                _machinesEventAggregator.SpinResponse.Raise(result.Result);
                
                // The hardcoded scatter value from InitData is written last, after the balance
                // calculation and the SpinResponse event have already been given this response.
                if (_isScatterValueHardcoded)
                {
                    result.Result.IsScatter = _customScatterValue;
                }

                return result.Result;
            }
            catch (OperationCanceledException)
            {
                return default;
            }
            catch (Exception)
            {
                _eventBusService?.PublishSimple(MachinesEventBusChannels.MachinesChannel,
                    MachinesEventBusChannels.MachinesChannelEvents.SpinFailed);

                throw;
            }
        }

        /// <summary>
        /// The spin call uses GameId and the current lines and total bet from arpc, is tied to
        /// StopToken, and is converted into a MachinesRequestResult. It is then wrapped by
        /// strategies for retrying without internet through a popup, bonus-response errors, bonus
        /// restore and API-response errors. The bonus-restore strategy can call ToBonus or
        /// IgnoreBonus and yields InvalidResult, while the others fall back to CancelledResult.
        /// </summary>
        protected virtual Task<MachinesRequestResult<SpinResponseEx>> GetMachinesRequestResult(
            SpinCheat cheat, int[][] cheatLinesConfig, string specialConfig)
        {
            return Exec
                .AsyncBlock(() => _gameApiProvider.GetApi<Networking.API.IGameApi>()
                    .Spin(GameId, arpc.CurrentLines, arpc.TotalBet, cheat, cheatLinesConfig, specialConfig)
                    .WithCancellation(StopToken)
                    .AsMachinesRequestResult())

                .With(func => _executionStrategies
                    .RetryIfNoInternetWithPopup(func, ViewContext, MachinesRequestResult<SpinResponseEx>.CancelledResult, 
                        StopToken, null, _connectionLostErrorHandler))
                .With(func => _machinesExecutionStrategies
                    .ShowErrorOnBonusResponseException(func, ViewContext, MachinesRequestResult<SpinResponseEx>.CancelledResult, StopToken))
                .With(func => _machinesExecutionStrategies.ShowBonusRestore(
                    func, ViewContext, GameId, () => ToBonus(), () => _startBonusGameComponent.IgnoreBonus(), MachinesRequestResult<SpinResponseEx>.InvalidResult, StopToken))
                .With(func => _machinesExecutionStrategies
                    .ShowErrorOnApiResponseException(func, ViewContext, MachinesRequestResult<SpinResponseEx>.CancelledResult, StopToken))
                .Build();
        }

        /// <summary>
        /// The icons are replaced only when TryIconReplacement agrees, which it never does unless a
        /// subclass overrides it. The switcher then regenerates the icons from the response.
        /// </summary>
        private void ProcessIconReplacement(SpinResponseEx response)
        {

            if (TryIconReplacement(response))
            {
                response.Icons = Switcher.GenerateIcons(response);
            }
        }


        protected virtual bool TryIconReplacement(SpinResponseEx response)
        {
            return false;
        }

        /// <summary>
        /// The previous response is shifted to PreviousResponse before the new one becomes current,
        /// so the holder always keeps the last two responses.
        /// </summary>
        protected void UpdateResponseHolder(SpinResponseEx currentResponse)
        {
            _responseHolder.PreviousResponse = _responseHolder.CurrentResponse;
            _responseHolder.CurrentResponse = currentResponse;
        }

        /// <summary>
        /// The feature manager sees every response first. With NeedCheckMultisession on, the
        /// response is compared with the state machine's MakeRequest response, falling back to
        /// StartGameResponse when that is null. When the session must be interrupted, the popup
        /// flow is returned and AnalyzeResponse is skipped for this response.
        /// </summary>
        protected virtual Task AnalyzeResponseTrackMultisession(SpinResponseEx currentResponse)
        {
            _featureManagerComponent?.AnalyzeResponse(currentResponse);

            if (NeedCheckMultisession)
            {
                var previousResponse = StateMachine.MakeRequest.CurrentResponse ?? StartGameResponse;

                if (NeedInterruptSession(currentResponse, previousResponse))
                {
                    return ProcessMultisession();
                }
            }

            return AnalyzeResponse(currentResponse);
        }

        protected virtual Task AnalyzeResponse(SpinResponseEx currentResponse)
        {
            return TaskUtils.CompletedTask;
        }

        public void SetCheatFromDevice()
        {
            _cheatArea.Cheat = SpinCheat.FromDevice;
        }

        public void SetCheat(SpinCheat value)
        {
            _cheatArea.Cheat = value;
        }

        /// <summary>
        /// Calls to this method are compiled only when DEV_BUILD is defined, and elsewhere the
        /// config stays unset.
        /// </summary>
        [Conditional("DEV_BUILD")]
        public void SetReelCheatConfig(IReelCheatConfig reelCheatConfig)
        {
            _reelCheatConfig = reelCheatConfig;
        }

        /// <summary>
        /// A swipe raises the aggregator's Spin event, which reaches DoSpin, but only while
        /// CanSwipe is true.
        /// </summary>
        private void OnSwipe()
        {
            if (CanSwipe)
            {
                _machinesEventAggregator.Spin.Raise();
            }
        }

        /// <summary>
        /// The braking system is registered before the bonus transition. The Entered handler
        /// removes itself on its first run, so it fires once, then marshals the reel restore onto
        /// the game's context with MakeRequest's current response and unregisters the braking
        /// system. The handler is attached before StateMachine.ToBonus, so an entry made during
        /// that call is still caught.
        /// </summary>
        protected virtual void ToBonus()
        {
            var breakingSystem = new ImmediatelyBrakingSystem(GameEnvironment.ReelEngine.EntitiesEngine)
            {
                UpdateOrder = 50
                //must be executed before reels system so as not to lose frame 
            };

            breakingSystem.Register();

            Action unregisterBreakingSystem = null;
            unregisterBreakingSystem = () =>
            {
                StateMachine.Bonus.Entered -= unregisterBreakingSystem;

                ContextMarshaller.Marshal(_game, () =>
                    AssignBonusRestoreReels(StateMachine.MakeRequest.CurrentResponse));

                breakingSystem.Unregister();
            };

            StateMachine.Bonus.Entered += unregisterBreakingSystem;
            StateMachine.ToBonus();
        }

        /// <summary>
        /// Each of the Params.SlotColumns reels stops on its column in ViewReels, so the response
        /// must hold at least that many columns. A single engine update with zero elapsed time then
        /// runs right away.
        /// </summary>
        protected virtual void AssignBonusRestoreReels(SpinResponseEx response)
        {
            for (var i = 0; i < Params.SlotColumns; i++)
            {
                GameEnvironment.ReelEngine.Stop(i, response.ViewReels[i]);
            }

            GameEnvironment.ReelEngine.Update(new GameTime(0, TimeSpan.Zero, TimeSpan.Zero));
        }

        /// <summary>
        /// This returns true when the current response has respins but no restored icon indexes. It
        /// also returns true when the previous response is not a StartGameResponseEx, the respin
        /// count changed by more than one, and the current count is not zero. Example: previous 3
        /// and current 1 gives a difference of 2, so the result is true, while previous 1 and
        /// current 0 gives false.
        /// </summary>
        protected virtual bool IsMultisessionByRespin(
            SpinResponseEx current, SpinResponseEx previous)
        {
            var responceReelsEqual = current.RestoredIconsIndexes == null ||
                                     current.RestoredIconsIndexes.Length == 0;

            var notStartGame = previous is StartGameResponseEx;

            return (current.RespinCount > 0 && responceReelsEqual) ||
                   !notStartGame &&
                   Math.Abs(previous.RespinCount - current.RespinCount) > 1 &&
                   current.RespinCount != 0;
        }

        /// <summary>
        /// A gap of more than one free spin between responses counts only for a non-scatter
        /// response that neither begins free spins nor triggers a HoldAndSpin feature. Example:
        /// counts of 10 then 7 differ by 3, so the result is true, while 10 then 9 gives false.
        /// </summary>
        protected virtual bool IsMultisessionByFreeSpins(
            SpinResponseEx current, SpinResponseEx previous)
        {
            var condiionalMultiSession = !current.IsScatter &&
                                         Math.Abs(current.FreeSpins.Count - previous.FreeSpins.Count) > 1;

            var basegameMultiSession = current.FreeSpins.IsBegin;

            var hasHoldAndSpin = current.FeaturesTrigger.ByWinType(FeaturesType.HoldAndSpin).Any();

            return condiionalMultiSession && !basegameMultiSession && !hasHoldAndSpin;
        }

        protected virtual bool NeedInterruptSession(SpinResponseEx current, SpinResponseEx previous)
        {
            return IsMultisessionByFreeSpins(current, previous) || IsMultisessionByRespin(current, previous);
        }

        /// <summary>
        /// An attached debugger breaks here first. The contact-support popup is then awaited before
        /// the arena opens, so the arena waits until the player has dismissed it.
        /// </summary>
        protected virtual async Task ProcessMultisession()
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }

            Log.Error("Multisession error. Will be shown oops popup");

            var text = new PopupTextDescriptor(TextResources.AppResources.Popups_title_OopsEMark,
                string.Format(TextResources.AppResources.Popups_line_YouPlayingSomewhereElse + "\r\n" +
                              TextResources.AppResources.Popups_line_ClosePlatform),
                TextResources.AppResources.Popups_btnName_Ok);

            await _commandFactory.Get<CommonViews.Contracts.Command.IContactSupportCommand>()
                .Execute(this, text, ViewContext);

            DispatchBubblingEvent(OpenArenaEvent.Default);
        }

        /// <summary>
        /// A dictionary with one entry or none is ignored entirely, even if that entry is
        /// CustomScatterValue. Otherwise the value is unboxed as bool and forces IsScatter on every
        /// later response returned by DoRequest.
        /// </summary>
        public override void InitData(Dictionary<string, object> data)
        {
            if (data.Count <= 1)
            {
                return;
            }

            if (data.ContainsKey("CustomScatterValue"))
            {
                _isScatterValueHardcoded = true;
                _customScatterValue = (bool) data["CustomScatterValue"];
            }
        }

        /// <summary>
        /// Handler for OnEnteringIdle from the event bus. It publishes SetJackpotTotalBet only
        /// while SetJackpotChangeBetOnIdleEntering is true, which is the default.
        /// </summary>
        private void OnEnteringIdle()
        {
            if (SetJackpotChangeBetOnIdleEntering)
            {
                _eventBusService.PublishSimple(MachinesEventBusChannels.MachinesActivity, MachinesEventBusChannels
                    .MachinesActivityEvents.SetJackpotTotalBet);
            }
        }
    }

    /// <summary>
    /// This uses the hiding render-target activator for wilds. On start, the shared wild activator
    /// is pointed at the reel engine.
    /// </summary>
    class HidingWildActivatorComponent : RenderTargetWildActivatorComponent
    {
        protected override IReelAnimationActivator CreateWildActivator(ControlNode renderer, ControlNode[] wilds)
        {
            return new HidingRenderTargetWildActivator(renderer, wilds);
        }

        protected override void OnStart()
        {
            GameEnvironment.WildActivator.Engine = GameEnvironment.ReelEngine;
        }
    }

    /// <summary>
    /// The enumerator is created with the slot's column and row counts, then given the spun reels
    /// and the initial reels from the start-game response, in that order. Subclasses can replace
    /// any of the three sources.
    /// </summary>
    public class IconEnumeratorComponent : SlotComponentBase
    {
        protected override void OnInitialize()
        {
            GameEnvironment.IconEnumerator = CreateIconEnumerator();
            GameEnvironment.IconEnumerator.SetSpinedReels(GetSpinedReels());
            GameEnvironment.IconEnumerator.SetInitialReels(GetInitialReels());
        }

        protected virtual IIconEnumerator CreateIconEnumerator()
        {
            return new DefaultIconEnumerator(Params.SlotColumns, Params.SlotRows);
        }

        protected virtual List<List<int>> GetInitialReels()
        {
            return StartGameResponse.InitialReels;
        }

        protected virtual List<List<int>> GetSpinedReels()
        {
            return StartGameResponse.SpinedReels;
        }
    }
}
