/*
 * Runs a progressive bar feature for this slot game: it builds the bar, lock overlay and tooltip
 * scene nodes, finds a curtain node in the scene, and wraps each in a cached, validated resource
 * provider that feeds an action builder whose animations play on named animation-player channels.
 * A data builder turns the start-game response and then each spin response into a DTO. When the
 * feature runs, the bar plays a move animation; if progress has reached its size, it plays a
 * disable animation and publishes an OpenProgressMap request. Segmentation events switch the bar
 * between lock and unlock animations, and a SelectProgressMap message re-requests the game start
 * data and rebuilds the bar. OnInitialize must create the nodes before the providers that capture
 * them, and OnStart's event hooks are undone in OnStop.
 */
namespace BRITEVEX.Machines.Games.Game444.Slot.ProgressiveMeter
{
    using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
    using BRITEVEX.EventBusExtensions.Params;
    using Monosyne.Components;
    using System;
    using System.Collections.Generic;
    using AnimationBuilder.Contracts;
    using Autofac;
    using CommonViews.Popups;
    using Controllers.Popups;
    using Core.Controllers.Infra.Events;
    using Core.Utils;
    using Events;
    using Ext;
    using Monosyne.Ext;
    using Networking.Common;
    using Networking.API;
    using Networking.Model;
    using AnimationPlayer.Contracts;
    using AnimationPlayer.Types;
    using EventBusExtensions.Events;
    using EventBusExtensions.Params;
    using SF.Common.Controllers.Contracts;
    using SF.Common.SceneFactory.Contracts;
    using SF.Common.UI;
    using SF.Common.Utils;
    using SF.Common.View;
    using SlotEventDispatcher;
    // using SlotEventDispatcher.EventExtensions; (a namespace the program does not hold; nothing of it is used here)
    using Slots.Components.Segmentation;
    using Slots.Components;
    // using Slots.Components.Scene.Operations; (a namespace the program does not hold; nothing of it is used here)
    using Slots.Games.Common.AnimationPlayer;
    using Slots.Games.Common.CompositeTotalBet.Contracts;
    using Slots.Games.Common.FeatureManager.Type;
    using Slots.Games.Common.FeatureManager;
    using Slots.Games.Common.Features.ProgressiveMeter;
    using TextResources;
    using Utils;
    using Monosyne.Events;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.Scene.V3;
    using Monosyne.Utils;
    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
    using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
    using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
    using BetCalculator = BRITEVEX.Machines.UI.Popups.OutOfCoins.BetCalculator; // the machine's bet calculator (the machine scope gives it)
    using BRITEVEX.AutofacExtensions.Controllers;
    using BRITEVEX.Machines.Games.Game444;
    using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common;
    using BRITEVEX.SlotEventDispatcher;
    using ContentSystem;
    using Monosyne.Threading;

    public class MyDearPuppyProgressiveBarFeatureComponent : SlotComponentBase, IFeature
    {
        #region Fields

        /// <summary>
        /// Serves as the id that segmentation events are matched against in HandleEvent, and as the
        /// feature name passed to GetSegmentByFeatureName when the locked bar is touched.
        /// </summary>
        public string SegmentationTotalBetEventId;
        /// <summary>
        /// The five providers are created in CreateActionBuilder and disposed in OnDispose. A null
        /// _resourceProvider is what CheckProgressiveSegmentation treats as "not ready".
        /// </summary>
        private IResourceProvider _resourceProvider;
        private IResourceProvider _lockResourceProvider;
        private IResourceProvider _tooltipProvider;
        private IResourceProvider _curtainProvider;
        private IResourceProvider _soundsResourceProvider;

        /// <summary>
        /// Holds the state seen on the previous segmentation event, so a change can be detected. It
        /// is updated at the end of CheckProgressiveSegmentation.
        /// </summary>
        private SegmentationTotalBetChangedState _previousFeatureState;
        /// <summary>
        /// Holds the latest segmentation state. Run, UnlockProgressbar and the marshalled
        /// ActivateProgressAccordingToSegment all read it at the moment they execute.
        /// </summary>
        private SegmentationTotalBetChangedState _featureState;
        /// <summary>
        /// Subscription to the SelectProgressMap message, released in OnDispose.
        /// </summary>
        private IDisposable _subscription;

        private readonly IChannelControllable _animationPlayer;
        private readonly IReelEngine _reelEngine;
        private readonly IPositionOnReelsProvider _positionOnReelsProvider;
        private readonly global::EventBus.IEventBusPublisher _eventBusPublisher;
        private readonly global::EventBus.IEventBusSubscriber _eventBusSubscriber;
        private readonly IGameApi _gameApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly MachinesExecutionStrategies _machinesExecutionStrategies;
        private readonly MachinesEventAggregator _machinesEventAggregator;
        private readonly BetCalculator _betCalculator;
        private readonly ITotalBetSegmentation _totalBetSegmentation;
        private readonly ICompositeTotalBet _compositeTotalBet;
        private readonly IBetRange _betRange;
        private readonly UIFactory _uiFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IThreadEnvironment _gameThreadEnvironment;

        protected MyDearPuppyProgressiveBarFeatureActionBuilder ActionBuilder;
        private MyDearPuppyProgressiveBarFeatureDataBuilder _dataBuilder;

        /// <summary>
        /// Stays true until the first segmentation change that passes the filter in
        /// CheckProgressiveSegmentation. That first lock or unlock animation is built with
        /// firstStart set to true.
        /// </summary>
        private bool _firstStart = true;
        /// <summary>
        /// Rebuilt in OnInitialize, in every OnSpinResponse, and after a successful
        /// ReinitializeProgressBar. IsProgressBarCompleted and the move and lock animations read
        /// it.
        /// </summary>
        private ProgressiveBarFeatureDto _dto;

        private AbstractNode _progressbar;
        private WidgetNode _lockProgressbar;
        private ControlNode _betUnlockTooltip;
        private ControlNode _curtain;
        private ControlNode _holder;
        private ControlNode _lockHolder;
        private ControlNode _tooltipHolder;
        private WidgetNode _infoButton;

        #endregion

        #region Ctor

        /// <summary>
        /// Stores the dependencies and keeps only the AnimationPlayer from the component passed in.
        /// It registers the feature under the identifier "ProgressiveBarFeature" with index 0 and
        /// gives it a fresh status.
        /// </summary>
        public MyDearPuppyProgressiveBarFeatureComponent(
            AnimationPlayerComponent animationPlayerComponent,
            MachinesExecutionStrategies machinesExecutionStrategies,
            IReelEngine reelEngine,
            IPositionOnReelsProvider positionOnReelsProvider,
            global::EventBus.IEventBusPublisher eventBusPublisher,
            global::EventBus.IEventBusSubscriber eventBusSubscriber,
            IExecutionStrategies executionStrategies,
            IGameApi gameApi,
            MachinesEventAggregator machinesEventAggregator,
            BetCalculator betCalculator,
            ITotalBetSegmentation totalBetSegmentation,
            UIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IThreadEnvironment gameThreadEnvironment,
            ICompositeTotalBet compositeTotalBet,
            IBetRange betRange)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _machinesExecutionStrategies = machinesExecutionStrategies;
            _reelEngine = reelEngine;
            _positionOnReelsProvider = positionOnReelsProvider;
            _eventBusPublisher = eventBusPublisher;
            _eventBusSubscriber = eventBusSubscriber;
            _executionStrategies = executionStrategies;
            _gameApi = gameApi;
            _machinesEventAggregator = machinesEventAggregator;
            _betCalculator = betCalculator;
            _totalBetSegmentation = totalBetSegmentation;
            
            _uiFactory = uiFactory;
            _overlayFactory = overlayFactory;
            _compositeTotalBet = compositeTotalBet;
            _betRange = betRange;
            Identifier = new FeatureIdentifier("ProgressiveBarFeature", 0);
            Status = new FeatureStatus();
            _gameThreadEnvironment = gameThreadEnvironment;
        }

        #endregion

        #region IFeature members
        public FeatureIdentifier Identifier { get; private set; }
        public FeatureStatus Status { get; private set; }
        #endregion

        #region IFeature methods

        /// <summary>
        /// Rebuilds the DTO from the stored config triggers and the new spin. A completed bar turns
        /// off autospins and disables the cheat area and bottom panel; ReinitializeProgressBar
        /// re-enables both once new start-game data arrives.
        /// </summary>
        public void OnSpinResponse(SpinResponseEx spinResponse)
        {
            _dto = _dataBuilder.BuildDto(StartGameResponse.ConfigTriggers, spinResponse);

            if (IsProgressBarCompleted())
            {
                GameEnvironment.SlotState.IsAutospins = false;
                _machinesEventAggregator.DisableCheatArea.Raise();
                _machinesEventAggregator.DisableBottomPanel.Raise();
            }

        }

        /// <summary>
        /// Marks the feature as running, then drops it straight to Off with no animation if
        /// segmentation disables it, the config status is Off, or free spins are active.
        /// </summary>
        public void Run(string actionName = null)
        {
            Status.State = FeatureState.Run;

            if (IsFeatureDisabledBySegmentation() || 
                _dataBuilder.ProgressiveConfigStatus == ProgressiveConfigStatus.Off || GameEnvironment.SlotState.IsFreespins)
            {
                Status.State = FeatureState.Off;
                return;
            }

            // A move animation still playing or paused on the channel is stopped, so the new move
            // is not queued behind it.
            if (_animationPlayer.GetChannelState("ProgressiveMeterChannel").Status == ChannelStatus.Playing || _animationPlayer.GetChannelState("ProgressiveMeterChannel").Status == ChannelStatus.Paused)
            {
                _animationPlayer.StopChannel("ProgressiveMeterChannel");
            }

            // Status stays Run here and becomes Off only in OnProgressBarUpdated, after the
            // animation ends.
            UpdateProgressBar();
        }

        public void TrySkip()
        {
        }

        /// <summary>
        /// The three checks are independent ifs, not else-ifs, and the event is always forwarded to
        /// the base handler, whether or not it matched.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            // The initial value is overwritten by the out parameter of TryGetSegmentState.
            var state = new SegmentationTotalBetChangedState();
            if (SegmentationTotalBetChangedEvent.TryGetSegmentState(e, SegmentationTotalBetEventId, out state))
            {
                CheckProgressiveSegmentation(state);
            }

            if (SimpleEventWithId.IsSimpleEvent(e, "ProgressiveBarSplash"))
            {
                _animationPlayer.PlayInTemporaryChannel(ActionBuilder.BuildShowSplashAction());
            }

            if (SimpleEventWithId.IsSimpleEvent(e, "FlyIconEnded"))
            {
                _animationPlayer.PlayInTemporaryChannel(ActionBuilder.ReactionOnArrivalFlyIcon());
            }

            return base.HandleEvent(e);
        }

        #endregion

        /// <summary>
        /// The DTO is built before anything else because the init animation needs it.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _dataBuilder = new MyDearPuppyProgressiveBarFeatureDataBuilder();
            _dto = _dataBuilder.BuildDto(StartGameResponse.ConfigTriggers, StartGameResponse);

            _subscription = _eventBusSubscriber.Subscribe<int>("BRITEVEX.ProgressMap", "SelectProgressMap", ReinitializeProgressBar);
            // The bar must exist before AddProgressBarLock, which searches inside it for
            // lock_holder. All four nodes must exist before CreateActionBuilder, whose providers
            // capture them.
            AddProgressBar();
            AddProgressBarLock();
            AddProgressCurtain();
            AddProgressTooltip();
            
            CreateActionBuilder();
            _infoButton = GameEnvironment.RootScene.BfSearch<ButtonNode>("i_button");
            // The init animation plays only when the config status is Normal.
            if (_dataBuilder.ProgressiveConfigStatus == ProgressiveConfigStatus.Normal)
            {
                _animationPlayer.AddInChannel("AddInitAnimationsEvent", ActionBuilder.BuildInitProgressBarAction(_dto));
                _animationPlayer.PlayChannel("AddInitAnimationsEvent");
            }
        }

        /// <summary>
        /// Hooked to the start of a spin request and to the start of autospins, so the lock overlay
        /// cannot be touched mid-spin.
        /// </summary>
        private void DisableProgressiveTouchArea()
        {
            _lockProgressbar.Disabled = true;
        }

        /// <summary>
        /// Hooked to the Stop state and to the end of autospins. It re-enables touch only if the
        /// next spin is not a free spin and autospins are not running.
        /// </summary>
        private void EnableProgressiveTouchArea()
        {
            if (!CurrentResponse.Spin.NextSpinWillBeFreeSpin && !GameEnvironment.SlotState.IsAutospins)
            {
                _lockProgressbar.Disabled = false;
            }
        }

        /// <summary>
        /// Hooked to the end of free spins and general respins. It plays the show animation on the
        /// init channel and reveals the info button.
        /// </summary>
        private void ShowProgressBar(SpinResponseEx spinResponseEx)
        {
            _animationPlayer.AddInChannel("AddInitAnimationsEvent", ActionBuilder.BuildShowProgressBarAction());
            _animationPlayer.PlayChannel("AddInitAnimationsEvent");
            _infoButton.Visible = true;
        }

        /// <summary>
        /// Hooked to the start of free spins and general respins. It plays the hide animation on
        /// the init channel and hides the info button.
        /// </summary>
        private void HideProgressBar(SpinResponseEx spinResponseEx)
        {
            _animationPlayer.AddInChannel("AddInitAnimationsEvent", ActionBuilder.BuildHideProgressBarAction());
            _animationPlayer.PlayChannel("AddInitAnimationsEvent");
            _infoButton.Visible = false;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // The guards in InitializeProgressBar skip null nodes and nodes that are already
            // initialized.
            InitializeProgressBar(_progressbar);
            InitializeProgressBar(_lockProgressbar);

            GameEnvironment.GameStateMachine.BeginMakeRequest.Entered += DisableProgressiveTouchArea;
            GameEnvironment.GameStateMachine.Stop.Entered += EnableProgressiveTouchArea;
            GameEnvironment.SlotState.StartAutospins += DisableProgressiveTouchArea;
            GameEnvironment.SlotState.StopAutospins += EnableProgressiveTouchArea;

            GameEnvironment.SlotState.StartFreeSpins += HideProgressBar;
            GameEnvironment.SlotState.StopFreeSpins += ShowProgressBar;

            GameEnvironment.SlotState.StartGeneralRespin += HideProgressBar;
            GameEnvironment.SlotState.StopGeneralRespin += ShowProgressBar;
        }

        /// <summary>
        /// Deinitializes the nodes and removes every handler that OnStart added, before calling the
        /// base method.
        /// </summary>
        protected override void OnStop()
        {
            DeinitializeProgressBar(_progressbar);
            DeinitializeProgressBar(_lockProgressbar);

            GameEnvironment.GameStateMachine.BeginMakeRequest.Entered -= DisableProgressiveTouchArea;
            GameEnvironment.GameStateMachine.Stop.Entered -= EnableProgressiveTouchArea;
            GameEnvironment.SlotState.StartAutospins -= DisableProgressiveTouchArea;
            GameEnvironment.SlotState.StopAutospins -= EnableProgressiveTouchArea;

            GameEnvironment.SlotState.StartFreeSpins -= HideProgressBar;
            GameEnvironment.SlotState.StopFreeSpins -= ShowProgressBar;

            GameEnvironment.SlotState.StartGeneralRespin -= HideProgressBar;
            GameEnvironment.SlotState.StopGeneralRespin -= ShowProgressBar;
            base.OnStop();
        }

        protected override void OnDispose()
        {
            // Detaches the touch handler added in AddProgressBarLock.
            _lockProgressbar.TouchEvent -= UnlockProgressbar;

            // Removal skips deinitialization, which is left to DeinitializeProgressBar in OnStop.
            // The null-conditional covers a holder that was not found in the scene.
            _holder?.RemoveChild(_progressbar, ComponentRemoveMode.SkipDeinitialization);
            _resourceProvider.DisposeIfNotNull();
            _resourceProvider = null;

            _lockHolder?.RemoveChild(_lockProgressbar, ComponentRemoveMode.SkipDeinitialization);
            _lockResourceProvider.DisposeIfNotNull();
            _lockResourceProvider = null;

            // The curtain is only cleared, not removed, because it was found in the scene rather
            // than created here.
            _curtain = null;
            _curtainProvider.DisposeIfNotNull();
            _curtainProvider = null;

            _tooltipHolder?.RemoveChild(_betUnlockTooltip, ComponentRemoveMode.SkipDeinitialization);
            _tooltipProvider.DisposeIfNotNull();
            _tooltipProvider = null;

            _subscription.DisposeIfNotNull();

            _soundsResourceProvider.DisposeIfNotNull();

            base.OnDispose();
        }

        /// <summary>
        /// Each provider is a ResourceProvider under a string key, wrapped first in validation and
        /// then in a cache. The sounds provider reads from GameEnvironment.Sounds instead of a node
        /// created here.
        /// </summary>
        private void CreateActionBuilder()
        {
            var resourceIdMapping = MyDearPuppyConstants.GetProgressBarResourceIdMapping();

            _resourceProvider =
                new ResourceProviderWithCache
                (
                    new ResourceProviderWithValidation
                    (
                        new ResourceProvider("progressiveBar", _progressbar)
                    )
                );
            _lockResourceProvider =
                new ResourceProviderWithCache
                (
                    new ResourceProviderWithValidation
                    (
                        new ResourceProvider("lockProgressiveBar", _lockProgressbar)
                    )
                );

            _curtainProvider =
                new ResourceProviderWithCache
                (
                    new ResourceProviderWithValidation
                    (
                        new ResourceProvider("curtainProgressBar", _curtain)
                    )
                );

            _tooltipProvider =
                new ResourceProviderWithCache
                (
                    new ResourceProviderWithValidation
                    (
                        new ResourceProvider("betUnlockTooltip", _betUnlockTooltip)
                    )
                );

            _soundsResourceProvider =
                new ResourceProviderWithCache
                (
                    new ResourceProviderWithValidation
                    (
                        new ResourceProvider("progressiveBarSounds", GameEnvironment.Sounds, false)
                    )
                );

            CreateActionBuilder(resourceIdMapping);
        }

        /// <summary>
        /// Virtual, so a derived component can supply another builder. The builder also receives
        /// the game's random source.
        /// </summary>
        protected virtual void CreateActionBuilder(Dictionary<string, ObjectPath> resourceIdMapping)
        {
            ActionBuilder =
                new MyDearPuppyProgressiveBarFeatureActionBuilder
                (
                    GetActionFactoryContainer(resourceIdMapping),
                    GameEnvironment.RootScene.Game.Random
                );
        }

        /// <summary>
        /// Passes all five providers, together with the id mapping, to the slot action factory
        /// container, which also gets the event bus, slot dispatcher, reel positions and reel
        /// engine.
        /// </summary>
        protected IActionFactoryContainer GetActionFactoryContainer(Dictionary<string, ObjectPath> resourceIdMapping)
        {
            return
                new SlotActionFactoryContainerProvider(_eventBusPublisher, GameEnvironment.SlotEventDispatcher, _positionOnReelsProvider,
                        _reelEngine)
                    .GetActionFactoryContainer(
                        new List<IResourceProvider>
                        {
                            _resourceProvider, _lockResourceProvider, _curtainProvider, _tooltipProvider, _soundsResourceProvider
                        },
                        resourceIdMapping);
        }

        /// <summary>
        /// The finish callback is registered after PlayChannel on the same channel, and
        /// OnProgressBarUpdated decides what happens next.
        /// </summary>
        private void UpdateProgressBar()
        {
            _animationPlayer.AddInChannel("ProgressiveMeterChannel", ActionBuilder.BuildProgressBarMoveAction(_dto));
            _animationPlayer.PlayChannel("ProgressiveMeterChannel");
            _animationPlayer.RegisterOnChannelFinished("ProgressiveMeterChannel", OnProgressBarUpdated);
        }

        /// <summary>
        /// If the component is still alive and the bar is full, a disable animation is queued. When
        /// it finishes, the callback publishes OpenProgressMap with this GameId and false, then
        /// sets Off. Otherwise the feature goes Off at once. For example, a progress of 10 with a
        /// size of 10 opens the map, while 9 of 10 just ends the feature.
        /// </summary>
        protected void OnProgressBarUpdated(string obj)
        {
            if (IsControllerAlive && IsProgressBarCompleted())
            {
                _animationPlayer.AddInChannel("ProgressiveMeterChannel", ActionBuilder.BuildDisableProgressBarAction());
                _animationPlayer.PlayChannel("ProgressiveMeterChannel");


                _animationPlayer.RegisterOnChannelFinished("ProgressiveMeterChannel",
                    (x) =>
                    {
                        _eventBusPublisher.Publish("BRITEVEX.ProgressMap", "OpenProgressMap", new OpenProgressMapParams(GameId, false));
                        Status.State = FeatureState.Off;
                    });
            }
            else
            {
                Status.State = FeatureState.Off;
            }
        }

        /// <summary>
        /// A state is acted on only when it differs from the previous one and the change is not a
        /// Guest/On swap. For example, going from Off to On unlocks the bar, a repeated On does
        /// nothing, and going from Guest to On only updates the previous state.
        /// </summary>
        private void CheckProgressiveSegmentation(SegmentationTotalBetChangedState data)
        {
            _featureState = data;

            if (_featureState != _previousFeatureState && IsPreviousFeatureStateChanged())
            {
                if (_animationPlayer.GetChannelState("ProgressiveMeterChannel").Status == ChannelStatus.Playing ||
                    _animationPlayer.GetChannelState("ProgressiveMeterChannel").Status == ChannelStatus.Paused)
                {
                    _animationPlayer.StopChannel("ProgressiveMeterChannel");
                }

                // Returning here also skips the update of _previousFeatureState, so the same
                // change is evaluated again on the next event.
                if (_resourceProvider == null)
                {
                    return;
                }

                // The flag is copied before marshalling because the field is cleared just below,
                // before the marshalled action runs.
                bool firstStart = _firstStart;
                // The animation is scheduled on the game thread environment, and
                // ActivateProgressAccordingToSegment reads _featureState when it runs there.
                _gameThreadEnvironment.MarshalAsync(() =>
                {
                    ActivateProgressAccordingToSegment(firstStart);
                });
                   

                if (_firstStart)
                {
                    _firstStart = false;
                }
            }

            _previousFeatureState = _featureState;
        }

        /// <summary>
        /// Because it runs later on the game thread, it first checks that the controller is still
        /// alive. The states On and Guest unlock the bar; every other state plays the lock
        /// animation, which is built from the DTO.
        /// </summary>
        private void ActivateProgressAccordingToSegment(bool firstStart)
        {
            if (!IsControllerAlive)
            {
                return;
            }

            _animationPlayer.AddInChannel("ProgressiveMeterChannel",
                ((_featureState == SegmentationTotalBetChangedState.On) ||
                (_featureState == SegmentationTotalBetChangedState.Guest))
                    ? ActionBuilder.BuildUnlockProgressBarAction(firstStart)
                 : ActionBuilder.BuildLockProgressBarAction(_dto, firstStart));

            _animationPlayer.PlayChannel("ProgressiveMeterChannel");
        }

        /// <summary>
        /// Returns false only for Guest to On and On to Guest, because both states unlock the bar
        /// and there is nothing to animate. Any other pair gives true.
        /// </summary>
        private bool IsPreviousFeatureStateChanged()
        {
            return (_previousFeatureState != SegmentationTotalBetChangedState.Guest ||
                                       _featureState != SegmentationTotalBetChangedState.On) &&
                                       (_previousFeatureState != SegmentationTotalBetChangedState.On ||
                                       _featureState != SegmentationTotalBetChangedState.Guest);
        }

        /// <summary>
        /// The bar counts as full when the current progress is at least the progress size. For
        /// example, 12 against 10 is full, and a size of 0 is full for any progress that is not
        /// negative.
        /// </summary>
        private bool IsProgressBarCompleted()
        {
            return _dto.CollectingInfo.CurrentProgress >= _dto.CollectingInfo.ProgressSize;
        }

        /// <summary>
        /// Only Arena, Off and Error disable the feature; On and Guest leave it enabled.
        /// </summary>
        private bool IsFeatureDisabledBySegmentation()
        {
            return _featureState == SegmentationTotalBetChangedState.Arena ||
                               _featureState == SegmentationTotalBetChangedState.Off ||
                               _featureState == SegmentationTotalBetChangedState.Error;
        }

        /// <summary>
        /// Async void handler for SelectProgressMap. It requests StartGame for GameId, retrying
        /// with a popup while there is no internet and showing an error popup on API exceptions;
        /// both wrappers yield CancelledResult once DisposeToken is cancelled.
        /// </summary>
        private async void ReinitializeProgressBar(int gameId)
        {
            var response = await Exec.AsyncBlock(() => _gameApi.StartGame(GameId).AsMachinesRequestResult())
                .With(func => _executionStrategies.RetryIfNoInternetWithPopup(func, GlobalViewContext,
                    MachinesRequestResult<StartGameResponseEx>.CancelledResult, DisposeToken))
                .With(func => _machinesExecutionStrategies.ShowErrorOnApiResponseException(func, GlobalViewContext,
                    MachinesRequestResult<StartGameResponseEx>.CancelledResult, DisposeToken))
                .Build();

            // The await may finish after disposal, so the method stops here without touching
            // disposed state.
            if (DisposeToken.IsCancellationRequested)
            {
                return;
            }

            if (response.IsCompleted)
            {
                // Config members are copied onto the existing StartGameResponse object, so code
                // that holds that object sees the new data.
                StartGameResponse.Configs = response.Result.Configs;
                StartGameResponse.ConfigTriggers = response.Result.ConfigTriggers;
                StartGameResponse.Features = response.Result.Features;
                StartGameResponse.FeatureStates = response.Result.FeatureStates;

                // Minimum bets are refreshed before the DTO is rebuilt and the init animation
                // replays.
                _betRange.UpdateMinTotalBetCollection();

                _dto = _dataBuilder.BuildDto(StartGameResponse.ConfigTriggers, StartGameResponse);
                _animationPlayer.AddInChannel("AddInitAnimationsEvent", ActionBuilder.BuildInitProgressBarAction(_dto));
                _animationPlayer.PlayChannel("AddInitAnimationsEvent");
                // Announces the reset on the slot dispatcher, then re-enables the bottom panel and
                // cheat area that OnSpinResponse disabled for a full bar.
                GameEnvironment.SlotEventDispatcher.Dispatch(new SimpleEventWithId("ProgressReseted"));
                _machinesEventAggregator.EnableBottomPanel.Raise();
                _machinesEventAggregator.EnableChaetArea.Raise();
            }
        }

        /// <summary>
        /// The bar is created even if progress_holder is missing; it then stays unattached but is
        /// still used by the later searches and providers.
        /// </summary>
        private void AddProgressBar()
        {
            _holder = GameEnvironment.RootScene.BfSearch<ControlNode>("progress_holder");
            _progressbar = SceneFactory.CreateAndInitialize<AbstractNode>(@"slot/popups/progressBar/scene.object");
            _holder?.AddChild(_progressbar);
        }

        private void AddProgressBarLock()
        {
            _lockHolder = _progressbar.BfSearch<ControlNode>("lock_holder");
            // The cast throws InvalidCastException if the scene root is not a WidgetNode. The
            // touch handler is attached before the node is added to its holder.
            _lockProgressbar = (WidgetNode)SceneFactory.CreateAndInitialize<AbstractNode>(@"slot/popups/LockProgressBar/scene.object");
            _lockProgressbar.TouchEvent += UnlockProgressbar;
            _lockHolder?.AddChild(_lockProgressbar);
        }

        private void AddProgressCurtain()
        {
            // The curtain is only looked up, not created, and may be null if the scene has no such
            // node.
            _curtain = GameEnvironment.RootScene.BfSearch<ControlNode>("curtainProgressBar");
        }

        private void AddProgressTooltip()
        {
            _tooltipHolder = GameEnvironment.RootScene.BfSearch<ControlNode>("holder_tooltip");
            // As with the lock bar, the cast fails if the tooltip scene root is not a ControlNode.
            _betUnlockTooltip = (ControlNode)SceneFactory.CreateAndInitialize<AbstractNode>(@"slot/popups/tooltip/scene.object");
            _tooltipHolder?.AddChild(_betUnlockTooltip);
        }

        /// <summary>
        /// In the Arena state, it awaits a one-button popup and then bubbles an open-arena event.
        /// In the Off state, it turns the feature's segment into a total bet and raises the bet to
        /// at least that amount. Every other state ignores the touch.
        /// </summary>
        protected async void UnlockProgressbar(WidgetNode widgetNode, AbstractTouchEvent abstractTouchEvent)
        {
            if (_featureState == SegmentationTotalBetChangedState.Arena)
            {
                await this.CreateAndShowPopup<GenericPopupResult, AbstractNode>(_overlayFactory, () =>
                        _uiFactory.CreateAndInitialize<GenericPopup>()
                            .WithOneButton(AppResources.Popups_btnName_Ok, AppResources.Popups_title_OopsEMark));
                GameEnvironment.SlotEventDispatcher.Bubble(OpenArenaEvent.Default);
            }
            else if (_featureState == SegmentationTotalBetChangedState.Off)
            {
                // The segment value for this feature name is turned into a concrete total bet by
                // the composite total bet service.
                double neededSegment = _totalBetSegmentation.GetSegmentByFeatureName(SegmentationTotalBetEventId);
                double totalBet = _compositeTotalBet.GetTotalBetByCompositeTotalBet(neededSegment);

                _betCalculator.ChangeTotalBetHigherOrEqualThen(totalBet);
            }
        }

        /// <summary>
        /// Null-tolerant and idempotent, so repeated starts do not initialize a node twice.
        /// </summary>
        private static void InitializeProgressBar(AbstractNode progressBar)
        {
            if (progressBar != null && !progressBar.IsInitialized)
            {
                progressBar.Initialize();
            }
        }

        /// <summary>
        /// The counterpart of InitializeProgressBar, used in OnStop; it skips null nodes and nodes
        /// that were never initialized.
        /// </summary>
        private static void DeinitializeProgressBar(AbstractNode progressBar)
        {
            if (progressBar != null && progressBar.IsInitialized)
            {
                progressBar.Deinitialize();
            }
        }
    }
}
