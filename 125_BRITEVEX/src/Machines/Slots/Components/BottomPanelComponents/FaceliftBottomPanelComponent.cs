/*
 * Builds and runs a slot machine's bottom panel. The component creates the panel view, gets its
 * button and info presenters from a presenter factory and registers them as blocks. It then routes
 * win amounts, lock commands and placeholder content into those presenters, taking them from
 * event-bus messages and slot events. OnInitialize applies the settings from InitData, picks the
 * factory, sets up the optional lock manager and subscribes to the bus. OnStart adds state-machine
 * hooks that OnStop removes, and OnDispose tears everything down. Subclasses turn off the
 * accumulated initial win, put a skip-feature handler ahead of event handling, or add free-fall
 * respin hooks with their own factory selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Core.ArtEngine;
using Autofac;
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Components;
using Monosyne.Fsm;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.Screen;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Contracts.Property;
using BRITEVEX.EventBusExtensions.Params.MachineBottomPanel;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.EventBus.SlotSyncPoints.Contract;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Actions.SkipAnimationComponents;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Interfaces;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.FreeFallSlot;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.UI.Panels;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using BRITEVEX.Machines.Utils;
using BRITEVEX.StaticAssetsLoadingSettings;
using Monosyne.Ext;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents
{
    /// <summary>
    /// Бар внизу для линейных слотов (без фича-бара).
    /// </summary>
    public class FaceliftBottomPanelComponent :DefaultBottomPanelComponent, IBottomPanelSceneBehaviourTarget, IFeatureCore, IEventBusPublisherAccessor, ILockable
    {
        /// <summary>
        /// When this is true at OnInitialize, block locking goes through a LockControlManager that
        /// tracks locks per feature name. Otherwise blocks are disabled directly. InitData can set
        /// it from the useLockControlManager key.
        /// </summary>
        public bool UseLockControlManager = false;
        /// <summary>
        /// Read only in UnLockByControlManager. When true, an unlock from a feature that does not
        /// currently hold a lock is ignored.
        /// </summary>
        public bool SafeUnlockControlManager = false;
        public readonly ICompositeTotalBet CompositeTotalBet;
        /// <summary>
        /// Set by InitData or a subclass. If it is still null when CreatePresenterFactory runs, a
        /// default is chosen from UseAccumulatedInitialWin.
        /// </summary>
        public IFaceliftBottomPanelPresenterFactory PresenterFactory;

        protected readonly Game Game;
        protected readonly BetManager BetManager;
        protected readonly UIFactory UiFactory;
        protected readonly IOverlayFactory LoadingOverlayFactory;
        protected readonly IPropertyProvider PropertyProvider;
        protected readonly IEventBusPublisher EventBusPublisher;
        protected readonly IEventBusSubscriber  EventBusSubscriber;
        protected readonly AutospinFeature AutospinFeature;

        /// <summary>
        /// Created in OnInitialize and passed to the presenter factory, so every presenter it
        /// creates works on this one view.
        /// </summary>
        protected FaceliftMachineBottomPanel BottomPanel;

        protected IBottomPanelButtonsPresenter SpinStopPresenter;
        protected IShowTotalWinInfoPresenter ShowTotalWinInfo;
        protected IBottomPanelButtonsPresenter AutoSpinPresenter;
        protected IBottomPanelButtonsPresenter MaxBetPresenter;
        protected IBottomPanelButtonsPresenter ChangingBetPresenter;
        private readonly IInnerCircleAvailableSettings _innerCircleAvailableSettings;

        private bool InnerCircleEnabled => _innerCircleAvailableSettings.IsAvailable;

        FeaturesEventDto _featuresEventDto;
        MachinesEventAggregator _machinesEventAggregator;
        private List<IDisposable> _subscribeBottomLock;
        private List<IDisposable> _subscriptions;
        /// <summary>
        /// True when no lock manager exists, which is the case whenever UseLockControlManager was
        /// false at initialization.
        /// </summary>
        public bool IsUnlocked => _lockControlManager == null || _lockControlManager.IsUnlocked;
        LockControlManager _lockControlManager;

        CustomSpinStopPanel _spinStopPanel;
        /// <summary>
        /// Set by InitData from the CustomSpinStop key. When true, OnInitialize wraps the scene's
        /// spin_button node in a CustomSpinStopPanel.
        /// </summary>
        protected bool _customSpinStop;
        private readonly MachinesEventAggregator _aggregator;

        private readonly ILifetimeScope _scope;
        /// <summary>
        /// Event names on the BRITEVEX.Machines:BottomPanel channel that OnInitialize subscribes
        /// to.
        /// </summary>
        const string _setWinAmountForce = "SetWinAmountForce";
        const string _setTotalWinController = "SetTotalWinController";
        const string _addTotalWinController = "AddTotalWinController";
        /// <summary>
        /// Selects the accumulative presenter factory and hooks free-spin recovery to show the
        /// accumulated free-spin win. It must be set before OnInitialize and OnStart, as
        /// FaceliftBottomPanelComponentOld does in its constructor.
        /// </summary>
        protected bool UseAccumulatedInitialWin = true;

        /// <summary>
        /// Only stores dependencies; the panel and all subscriptions are made later in
        /// OnInitialize. The subscriber is optional, and without it none of the bus subscriptions
        /// in OnInitialize are made.
        /// </summary>
        public FaceliftBottomPanelComponent(
            Game game,
            BetManager betManager,
            UIFactory uiFactory,
            IOverlayFactory loadingOverlayFactory,
            IPropertyProvider propertyProvider,
            MachinesEventAggregator machinesEventAggregator,
            IEventBusPublisher eventBusPublisher,
            AutospinFeature autospinFeature,
            ICompositeTotalBet compositeTotalBet,
            IInnerCircleAvailableSettings innerCircleAvailableSettings,

            IEventBusSubscriber eventBusSubscriber = null)
            : base(machinesEventAggregator)
        {
            Game = game;
            BetManager = betManager;
            UiFactory = uiFactory;
            LoadingOverlayFactory = loadingOverlayFactory;
            PropertyProvider = propertyProvider;
            _machinesEventAggregator = machinesEventAggregator;
            EventBusPublisher = eventBusPublisher;
            EventBusSubscriber = eventBusSubscriber;
            AutospinFeature = autospinFeature;
            CompositeTotalBet = compositeTotalBet;
            _aggregator = machinesEventAggregator;
            _innerCircleAvailableSettings = innerCircleAvailableSettings;
        }

        protected override void OnInitialize()
        {
            // The scope must be applied to the factory before the panel is created from it below.
            UiFactory.WithScope(Scope);
            base.OnInitialize();

            // When inner circle is available, the panel is also created for the InnerCircle
            // workspace scene. BottomPanel must exist before CreatePresenterFactory, because the
            // panel is passed to the factory's Init.
            BottomPanel = InnerCircleEnabled
                ? UiFactory.Create<FaceliftMachineBottomPanel, MultiSceneResourceAttribute>(true, WorkspaceScenes.InnerCircle)
                : UiFactory.Create<FaceliftMachineBottomPanel, MultiSceneResourceAttribute>(true);

            CreatePresenterFactory();
            RegisterBlocks();

            // One-shot hook: whichever of these three states is entered first calls
            // OnStartFirstSpin, which then detaches from all three.
            StateMachine.BeginMakeRequest.Entering += OnStartFirstSpin;
            StateMachine.BonusRecovery.Entering += OnStartFirstSpin;
            StateMachine.Scatter.Entering += OnStartFirstSpin;
            BottomPanel.SetSlotEventDispatcher(GameEnvironment.SlotEventDispatcher);

            // Asks listeners for placeholder content and passes a callback. A provider may answer
            // at any time, so the callback checks that the panel exists.
            EventBusPublisher.Publish(
                                      "BRITEVEX.Machines:BottomPanel",
                                      "GetBottomPanelPlaceHolderContent",
                                      new GetBottomPanelPlaceHolderContentRequest(HandleBottomPanelPlaceHolderContent));
            // BottomPanelLock messages from ConfigEvents carry a command string in AnimationSet,
            // which BottomPanelManager maps to panel actions.
            _subscribeBottomLock = new List<IDisposable>();
            _subscribeBottomLock.Add(
                                     EventBusSubscriber?.Subscribe<FeatureDtoEvent>("ConfigEvents", "BottomPanelLock", featureDtoEvent =>
                                         {
                                             BottomPanelManager(featureDtoEvent.AnimationSet);
                                         }));

            if (UseLockControlManager)
            {
                // The manager receives the base DisableBlocks and RestoreBlocks rather than this
                // class's overrides. When the manager is in use, those overrides forward back to
                // the manager.
                _lockControlManager = new LockControlManager(nameof(FaceliftBottomPanelComponent), base.DisableBlocks, base.RestoreBlocks);
                _subscribeBottomLock.Add(
                                         EventBusSubscriber?.Subscribe<string>("BRITEVEX.Machines:BottomPanel", "BottomPanelLockByManager", _lockControlManager.Lock));
                _subscribeBottomLock.Add(
                                         EventBusSubscriber?.Subscribe<string>("BRITEVEX.Machines:BottomPanel", "BottomPanelUnlockByManager", UnLockByControlManager));
            }

            // Publishes the panel's holders together with the view context so other components can
            // place content into them.
            InitExternalHolders();

            if (_customSpinStop)
            {
                // Once _spinStopPanel exists, ClickProvider returns it instead of BottomPanel, and
                // a second spin block is registered on top of the one from RegisterBlocks.
                _spinStopPanel = new CustomSpinStopPanel(GameEnvironment.RootScene.BfSearch<ButtonNode>("spin_button"));
                RegisterSpinBlock(new SpinStopPresenter(ItemFactory, _spinStopPanel, _spinStopPanel, this, BottomPanelSounds, _aggregator));
            }

            // Win messages from the bus: SetWinAmountForce shows the current response's total win,
            // while the two double-valued events add to or overwrite the shown total.
            _subscriptions = new List<IDisposable>();
            _subscriptions.Add(
                EventBusSubscriber?.SubscribeSimple(
                    "BRITEVEX.Machines:BottomPanel",
                    _setWinAmountForce,
                    SetWinAmountForce));
            _subscriptions.Add(
                EventBusSubscriber?.Subscribe<double>(
                                                      "BRITEVEX.Machines:BottomPanel",
                                                      _addTotalWinController,
                                                      OnAddTotalWinEventReceived));

            _subscriptions.Add(
                               EventBusSubscriber?.Subscribe<double>(
                                   "BRITEVEX.Machines:BottomPanel",
                                   _setTotalWinController,
                                   OnSetTotalWinEventReceived));
        }

        /// <summary>
        /// Example with SafeUnlockControlManager true: if only FeatureA holds a lock, an unlock
        /// from FeatureB returns without effect. With it false, every unlock is passed to the
        /// manager.
        /// </summary>
        private void UnLockByControlManager(string featureName)
        {
            if (SafeUnlockControlManager && !_lockControlManager.IsLockedBy(featureName))
                return;

            _lockControlManager.UnLock(featureName);
        }

        private void InitExternalHolders()
        {
            // Pairs the component's view context with the panel's holder map so receivers know
            // where the holders live.
            BottomPanelPlaceHoldersReadyEventData eventData = new BottomPanelPlaceHoldersReadyEventData
                (
                 ViewContext,
                 BottomPanel.Holders);
            EventBusPublisher.Publish(
                                      "BRITEVEX.Machines:BottomPanel",
                                      "BottomPanelPlaceHoldersReady",
                                      eventData);
        }

        /// <summary>
        /// The free-spin recovery hook is removed in OnStop under the same flag.
        /// UseAccumulatedInitialWin should stay unchanged between the two calls so the hook is
        /// removed exactly when it was added.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            MachinesEventAggregator.OrientationChanged.Subscribe(BottomPanel.ChangeOrientation);

            if (UseAccumulatedInitialWin)
            {
                GameEnvironment.GameStateMachine.FreeSpinRecovery.ParamedEntered += FreeSpinRecoveryOnParamedEntered;
            }
        }

        /// <summary>
        /// Undoes OnStart in reverse order before the base stops.
        /// </summary>
        protected override void OnStop()
        {
            if (UseAccumulatedInitialWin)
            {
                GameEnvironment.GameStateMachine.FreeSpinRecovery.ParamedEntered -= FreeSpinRecoveryOnParamedEntered;
            }

            MachinesEventAggregator.OrientationChanged.Unsubscribe(BottomPanel.ChangeOrientation);
            base.OnStop();
        }

        /// <summary>
        /// Refreshes the panel's total win display on the first entry into a spin request, bonus
        /// recovery or scatter. It then unsubscribes so later entries do not repeat the refresh.
        /// </summary>
        private void OnStartFirstSpin()
        {
            BottomPanel.TotalWinValue();
            StateMachine.BeginMakeRequest.Entering -= OnStartFirstSpin;
            StateMachine.BonusRecovery.Entering -= OnStartFirstSpin;
            StateMachine.Scatter.Entering -= OnStartFirstSpin;
        }

        /// <summary>
        /// Virtual so subclasses can supply their own factory, and a factory already set by
        /// InitData takes precedence over the defaults. Init must run before RegisterBlocks, which
        /// asks this factory for every presenter.
        /// </summary>
        protected virtual void CreatePresenterFactory()
        {
            if (PresenterFactory == null)
            {
                if (UseAccumulatedInitialWin)
                {
                    PresenterFactory = new AccumulativeInitialTotalWinBottomPanelPresentoryFactory();
                }
                else
                {
                    PresenterFactory = new DefaultFaceliftBottomPanelPresenterFactory();
                }
            }

            PresenterFactory.Init(
                                  Game,
                                  BetManager,
                                  LoadingOverlayFactory,
                                  PropertyProvider,
                                  MachinesEventAggregator,
                                  ItemFactory,
                                  GameEnvironment,
                                  BottomPanelSounds,
                                  BottomPanel,
                                  GameId,
                                  AutospinFeature,
                                  this);
        }

        /// <summary>
        /// The tooltip is built first because the max-bet presenter receives it. The autospin
        /// presenter is created only when autospin is enabled for GameId, so AutoSpinPresenter can
        /// stay null. The welcome text presenter goes straight into Blocks rather than through
        /// RegisterBlock.
        /// </summary>
        protected virtual void RegisterBlocks()
        {
            RegisterSpinBlock(SpinStopPresenter = PresenterFactory.CreateSpinStopPresenter());
            RegisterBlock(PresenterFactory.CreateShowTotalBetInfoPresenter());
            RegisterBlock(ShowTotalWinInfo = PresenterFactory.CreateShowTotalWinInfoPresenter());
            RegisterBlock(PresenterFactory.CreatePaytablePresenter());

            var tooltip = CreateMaxBetTooltipBlock();
            RegisterMaxBetBlock(MaxBetPresenter = PresenterFactory.CreateMaxBetPresenter(tooltip));
            if (AutospinFeature.IsAutospinEnable(GameId))
                RegisterAutospin(AutoSpinPresenter = PresenterFactory.CreateAutoSpinPresenter());
            RegisterBlock(ChangingBetPresenter = PresenterFactory.CreateChangingBetPresenter());
            RegisterBlock(PresenterFactory.CreateFreeSpinsIndicatorPresenter());
            Blocks.Add(PresenterFactory.CreateWelcomeTextPresenter());
        }

        protected virtual MaxBetTooltipBlock CreateMaxBetTooltipBlock()
        {
            return PresenterFactory.CreateMaxBetTooltipBlock();
        }

        /// <summary>
        /// The panel itself serves as the max-bet tooltip; overrides may return a different one.
        /// </summary>
        public virtual IMaxBetTooltip GetMaxBetTooltip()
        {
            return BottomPanel;
        }

        /// <summary>
        /// Subscriptions are released first so bus messages stop reaching the presenters during
        /// teardown. Holders are then cleaned and announced before the panel is disposed, and the
        /// release of placeholder content is published last.
        /// </summary>
        protected override void OnDispose()
        {
            _subscribeBottomLock?.DisposeAll();
            _subscribeBottomLock?.Clear();
            _subscriptions?.DisposeAll();
            _subscriptions?.Clear();
            DisposeExternalHolders();

            BottomPanel.Dispose();
            EventBusPublisher.PublishSimple("BRITEVEX.Machines:BottomPanel", "BottomPanelPlaceHolderContentReleased");
            base.OnDispose();
        }

        private void DisposeExternalHolders()
        {
            BottomPanel.CleanHolders();
            // Copies the holder keys into an array wrapped as read-only, so listeners receive a
            // fixed list of placeholder names.
            IReadOnlyCollection<string> placeholders = new ReadOnlyCollection<string>(BottomPanel.Holders.Keys.ToArray());
            EventBusPublisher.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelPlaceHoldersCleaned", placeholders);
        }

        /// <summary>
        /// Showing and hiding only add the panel to, or remove it from, the bottom panel scene; the
        /// panel itself is kept.
        /// </summary>
        protected override void Show()
        {
            Scenes.BottomPanelScene.AddChild(BottomPanel);
        }

        protected override void Hide()
        {
            Scenes.BottomPanelScene.RemoveChild(BottomPanel);
        }

        /// <summary>
        /// With the lock manager in use, restore becomes an unlock under
        /// LockControlManager.IgnoreCase. The manager holds the base implementation it was given in
        /// OnInitialize.
        /// </summary>
        protected override void RestoreBlocks()
        {
            if (UseLockControlManager)
            {
                _lockControlManager.UnLock(LockControlManager.IgnoreCase);
                return;
            }

            base.RestoreBlocks();
        }

        /// <summary>
        /// With the lock manager in use, disable becomes a lock under LockControlManager.IgnoreCase
        /// instead of calling the base directly.
        /// </summary>
        protected override void DisableBlocks()
        {
            if (UseLockControlManager)
            {
                _lockControlManager.Lock(LockControlManager.IgnoreCase);
                return;
            }

            base.DisableBlocks();
        }

        /// <summary>
        /// Spin and stop clicks come from the custom panel when OnInitialize created one, and from
        /// BottomPanel otherwise.
        /// </summary>
        protected override ISpinStopClickProvider ClickProvider => _spinStopPanel == null ? (ISpinStopClickProvider) BottomPanel : _spinStopPanel;

        /// <summary>
        /// Handles win, load and unload events locally, then always passes the same event to the
        /// base handler and returns its result.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if (e is WinAmountEvent)
            {
                SetTotalWin((WinAmountEvent) e);
            }
            else if (e is LoadEvent)
            {
                BottomPanel.Initialize();
            }
            else if (e is UnloadEvent)
            {
                // Deinitializes the panel before its content hierarchy is unloaded.
                BottomPanel.Deinitialize();
                BottomPanel.ContentManager.UnloadHierarchy();
            }

            return base.HandleEvent(e);
        }

        /// <summary>
        /// Maps a command string to panel actions, and any string not listed does nothing. Enable
        /// or disable and show or hide also switch the cheat area, while spinStop and spinStart
        /// only toggle the spin button item.
        /// </summary>
        private void BottomPanelManager(string isLock)
        {
            switch (isLock)
            {
                case "enableBP":
                {
                    _machinesEventAggregator.EnableBottomPanel.Raise();
                    _machinesEventAggregator.EnableChaetArea.Raise();
                    break;
                }
                case "disableBP":
                {
                    _machinesEventAggregator.DisableBottomPanel.Raise();
                    _machinesEventAggregator.DisableCheatArea.Raise();
                    break;
                }
                case "spinStop":
                {
                    SpinStopPresenter.Item.Disable();
                    break;
                }
                case "spinStart":
                {
                    SpinStopPresenter.Item.Enable();
                    break;
                }
                case "spinRaise":
                {
                    _machinesEventAggregator.Spin.Raise();
                    break;
                }
                case "stopRaise":
                {
                    _machinesEventAggregator.Stop.Raise();
                    break;
                }
                // Skip and delayed-popup commands go through the slot event dispatcher instead of
                // the aggregator.
                case "enableSkip":
                    GameEnvironment.SlotEventDispatcher.Dispatch(new EnableSkipEvent());
                    break;
                case "disableSkip":
                    GameEnvironment.SlotEventDispatcher.Dispatch(new DisableSkipEvent());
                    break;
                case "showDelayedPopup":
                    GameEnvironment.SlotEventDispatcher.Dispatch(new ShowPopupInCustomOrderEvent());
                    break;
                case "showBP":
                    _machinesEventAggregator.ShowBottomPanel.Raise();
                    _machinesEventAggregator.EnableChaetArea.Raise();
                    break;
                case "hideBP":
                {
                    _machinesEventAggregator.HideBottomPanel.Raise();
                    _machinesEventAggregator.DisableCheatArea.Raise();
                    break;
                }
            }
        }

        /// <summary>
        /// Additional wins are passed to AddTotalWin and all other wins to SetTotalWin on the
        /// total-win presenter.
        /// </summary>
        protected virtual void SetTotalWin(WinAmountEvent winEvent)
        {
            if (winEvent.IsAdditional)
            {
                ShowTotalWinInfo.AddTotalWin(winEvent.WinAmount);
            }
            else
            {
                ShowTotalWinInfo.SetTotalWin(winEvent.WinAmount);
            }
        }

        /// <summary>
        /// Displays the whole win of the current response as a recovery value.
        /// </summary>
        private void SetWinAmountForce()
        {
            ShowTotalWinInfo.SetRecoveryTotalWin(CurrentResponse.AllWins.WinAmount);
        }

        public bool IsBehaviorSupported<TSceneBehavior>()
            where TSceneBehavior : ISceneBehavior
        {
            return BottomPanel.IsBehaviorSupported<TSceneBehavior>();
        }

        /// <summary>
        /// Besides attaching the behaviour, the panel is also given ownership of it.
        /// </summary>
        public void AttachBehavior(ISceneBehavior behavior)
        {
            BottomPanel.AttachBehavior(behavior);
            BottomPanel.AddOwnership((ISceneBehavior) behavior);
        }

        /// <summary>
        /// During free-spin recovery the panel shows the accumulated free-spin win from the
        /// recovered response, not a single spin's win.
        /// </summary>
        private void FreeSpinRecoveryOnParamedEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            ShowTotalWinInfo.SetRecoveryTotalWin(current.AllWins.FreeSpinAccumulatedWinAmount);
        }

        private void HandleBottomPanelPlaceHolderContent(UIControlV3 content)
        {
            if (BottomPanel != null)
            {
                BottomPanel.PlaceContent(content);
                EventBusPublisher.PublishSimple(
                                                "BRITEVEX.Machines:BottomPanel",
                                                "BottomPanelPlaceHolderContentAdded");
            }
        }

        /// <summary>
        /// Must run before OnInitialize, which reads _customSpinStop, UseLockControlManager and
        /// PresenterFactory. A null dictionary, or one with one entry or none, changes nothing.
        /// Otherwise the multiplier factory is always assigned, with waysCount defaulting to 0 and
        /// isAutoSpin to false. Example: {CustomSpinStop: true, waysCount: 243} gives a custom spin
        /// panel and a factory built with 243.
        /// </summary>
        public virtual void InitData(Dictionary<string, object> data)
        {
            if (data == null || data.Count <= 1)
                return;
            {
                _customSpinStop = data.ContainsKey("CustomSpinStop") && Convert.ToBoolean(data["CustomSpinStop"]);
                if (data.ContainsKey("useLockControlManager"))
                    UseLockControlManager = Convert.ToBoolean(data["useLockControlManager"]);
                PresenterFactory = new MultiplierFaceliftBottomPanelPresenterFactory(data.ContainsKey("waysCount") ? Convert.ToInt16(data["waysCount"]) : 0,
                    () => GameEnvironment.ResponseHolder.CurrentResponse,
                    data,
                    data.ContainsKey("isAutoSpin") && Convert.ToBoolean(data["isAutoSpin"]));
            }
        }

        /// <summary>
        /// Exposes the publisher this component sends its bottom-panel events through.
        /// </summary>
        public IEventBusPublisher GetPublisher()
        {
            return EventBusPublisher;
        }

        private void OnSetTotalWinEventReceived(double winAmount)
        {
            ShowTotalWinInfo.SetTotalWin(winAmount);
        }
        
        /// <summary>
        /// Amounts below 0.01 are dropped, such as 0, 0.004 or any negative value, so each accepted
        /// message raises the total by at least 0.01.
        /// </summary>
        private void OnAddTotalWinEventReceived(double winAmount)
        {
            if (winAmount < 0.01)
            {
                return;
            }
            
            ShowTotalWinInfo.AddTotalWin(winAmount);
        }
    }

    /// <summary>
    /// The same component with UseAccumulatedInitialWin turned off. When no factory was set,
    /// CreatePresenterFactory picks DefaultFaceliftBottomPanelPresenterFactory, and free-spin
    /// recovery is never hooked.
    /// </summary>
    public class FaceliftBottomPanelComponentOld : FaceliftBottomPanelComponent
    {
        public FaceliftBottomPanelComponentOld(
            Game game, BetManager betManager, UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, IPropertyProvider propertyProvider,
            MachinesEventAggregator machinesEventAggregator, IEventBusPublisher eventBusPublisher, AutospinFeature autospinFeature,
            ICompositeTotalBet compositeTotalBet, IInnerCircleAvailableSettings innerCircleAvailableSettings,
            IEventBusSubscriber eventBusSubscriber = null) :
            base(game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator,
                 eventBusPublisher, autospinFeature, compositeTotalBet, innerCircleAvailableSettings,
                 eventBusSubscriber)
        {
            UseAccumulatedInitialWin = false;
        }
    }

    public class FaceliftDisabledPanelSkipFeatureBottomPanelComponent : FaceliftBottomPanelComponent
    {
        /// <summary>
        /// Created in OnInitialize, then started and stopped together with the component.
        /// </summary>
        private SkipFeatureHandler _skipFeatureHandler;

        public FaceliftDisabledPanelSkipFeatureBottomPanelComponent(Game game,
                                                                    BetManager betManager,
                                                                    UIFactory uiFactory,
                                                                    IOverlayFactory loadingOverlayFactory,
                                                                    IPropertyProvider propertyProvider,
                                                                    MachinesEventAggregator machinesEventAggregator,
                                                                    IEventBusPublisher eventBusPublisher,
                                                                    AutospinFeature autospinFeature,
                                                                    ICompositeTotalBet compositeTotalBet,
                                                                    IInnerCircleAvailableSettings innerCircleAvailableSettings, IEventBusService eventBusSubscriber)
            : base(
                   game,
                   betManager,
                   uiFactory,
                   loadingOverlayFactory,
                   propertyProvider,
                   machinesEventAggregator,
                   eventBusPublisher,
                   autospinFeature,
                   compositeTotalBet,
                   innerCircleAvailableSettings,
                   eventBusSubscriber)
        {
        }

        /// <summary>
        /// The handler is created after base initialization because it needs the BottomPanel that
        /// the base creates.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _skipFeatureHandler = new SkipFeatureHandler(GameEnvironment.SlotEventDispatcher, BottomPanel, MachinesEventAggregator);
        }

        protected override void OnStart()
        {
            base.OnStart();
            _skipFeatureHandler.Start();
        }

        protected override void OnStop()
        {
            _skipFeatureHandler.Stop();
            base.OnStop();
        }

        /// <summary>
        /// The skip handler sees each event first. If it returns false, the base handling is
        /// skipped entirely and false is returned.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            bool state = _skipFeatureHandler.HandleEvent(e);

            if (state)
                state = base.HandleEvent(e);

            return state;
        }

        /// <summary>
        /// Base InitData runs first, so the multiplier factory is set and then replaced only when
        /// presenterFactory names one of the two recognized factories. Any other value keeps the
        /// multiplier factory. With more than one entry, data must contain presenterFactory, or the
        /// indexer throws KeyNotFoundException.
        /// </summary>
        public override void InitData(Dictionary<string, object> data)
        {
            base.InitData(data);

            if (data == null || data.Count <= 1)
                return;
            {
                _customSpinStop = data.ContainsKey("CustomSpinStop") && Convert.ToBoolean(data["CustomSpinStop"]);
                if (data["presenterFactory"].ToString() == "FaceliftDisabledPanelSkipFeatureBottomPanelComponentPresenterFactory")
                {
                    PresenterFactory = new FaceliftDisabledPanelSkipFeatureBottomPanelComponentPresenterFactory();
                    return;
                }

                if (data["presenterFactory"].ToString() == "DelayedWinFaceliftBottomPanelPresenterFactory")
                {
                    PresenterFactory = new DelayedWinFaceliftBottomPanelPresenterFactory();
                }
            }
        }
    }

    class FaceliftFreeFallSkipBottomPanelComponent : FaceliftSkipBottomPanelComponent
    {
        public FaceliftFreeFallSkipBottomPanelComponent(Game game, BetManager betManager, UIFactory uiFactory, IOverlayFactory loadingOverlayFactory,
                                                        IPropertyProvider propertyProvider, MachinesEventAggregator machinesEventAggregator,
                                                        IEventBusPublisher eventBusPublisher, AutospinFeature autospinFeature,
                                                        ICompositeTotalBet compositeTotalBet,
                                                        IInnerCircleAvailableSettings innerCircleAvailableSettings)
            : base(
                   game,
                   betManager,
                   uiFactory,
                   loadingOverlayFactory,
                   propertyProvider,
                   machinesEventAggregator,
                   eventBusPublisher,
                   autospinFeature,
                   compositeTotalBet,
                   innerCircleAvailableSettings)
        {
        }

        /// <summary>
        /// Assumes the game state machine is a FreeFallGameStateMachine of SpinResponseEx. The
        /// respin hooks added here are removed in OnStop.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            FreeFallGameStateMachine<SpinResponseEx> freeFallStateMachine = GameEnvironment.GameStateMachine as FreeFallGameStateMachine<SpinResponseEx>;
            freeFallStateMachine.Respin.ParamedExited += OnRespinExited;
            freeFallStateMachine.RespinRecovery.Exited += RespinRecoveryOnExited;
        }

        protected override void OnStop()
        {
            FreeFallGameStateMachine<SpinResponseEx> freeFallStateMachine = GameEnvironment.GameStateMachine as FreeFallGameStateMachine<SpinResponseEx>;
            freeFallStateMachine.Respin.ParamedExited -= OnRespinExited;
            freeFallStateMachine.RespinRecovery.Exited -= RespinRecoveryOnExited;
            base.OnStop();
        }

        /// <summary>
        /// Passes each finished respin's response to the max-bet skip presenter.
        /// </summary>
        private void OnRespinExited(SpinResponseEx current, SpinResponseEx previous)
        {
            MaxBetSkipPresenter.SetSpinResponse(current);
        }

        /// <summary>
        /// After respin recovery, refreshes the total win display and runs the slot stop handler.
        /// </summary>
        private void RespinRecoveryOnExited()
        {
            BottomPanel.TotalWinValue();
            InvokeSlotStopHandler();
        }

        /// <summary>
        /// Base InitData is not called, so CustomSpinStop and useLockControlManager are not read
        /// here, and an unrecognized presenterFactory leaves PresenterFactory unchanged. waysCount
        /// is read only for the free-fall multiplier factory, and then it must be present and
        /// numeric text.
        /// </summary>
        public override void InitData(Dictionary<string, object> data)
        {
            if (data == null || data.Count <= 1)
                return;
            {
                if (data["presenterFactory"].ToString() == "FreeFallMultiplierFaceliftBottomPanelPresenterFactory")
                {
                    int waysCount = data["waysCount"].ToString().Int();
                    PresenterFactory = new FreeFallMultiplierFaceliftBottomPanelPresenterFactory(waysCount);
                    return;
                }

                if (data["presenterFactory"].ToString() == "FaceliftSkipBottomPanelPresenterFactory")
                    PresenterFactory = new FaceliftSkipBottomPanelPresenterFactory();
            }
        }
    }
}
