/*
 * Shows the Cash Squad feature-start popups (money case, free-spin start, coin grab and queued
 * delayed features) above the slot as one animation channel, and tears them down afterwards.
 * FillDto turns a response into a CashSquadMultiPopupDto at initialization and in OnSpinResponse.
 * Run, or a static-show trigger, builds the scene nodes in PrepareResource, composes a parallel
 * group of state-machine sequences, and plays it on the "CashSquadMultiPopupFeatureId" channel.
 * OnAnimationComplete disposes the nodes, recreates the top-most holder and restores the slot
 * layout; it runs when a normal channel finishes or when the bonus state is exited. Separate
 * state-machine hooks lock or unlock the bottom panel around feature starts.
 */
using Core.Controllers.Infra.Events;
using Core.Events;
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.StateMachine.Global;
using ReelsEngine.BaseGame.StateMachine.Global.Lobby;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.ConditionalActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Games.Game480.Slot.GameStateMachine;
using BRITEVEX.Machines.Games.Game480.Slot.MultiFeature;
using BRITEVEX.Machines.Models;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type;
using BRITEVEX.SlotEventDispatcher;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace BRITEVEX.Machines.Games.Game480.Slot.Popups
{
    /// <summary>
    /// Serves as an IFeature through Identifier, Status, OnSpinResponse and Run. Status.State is
    /// Running from the start of a run until OnAnimationComplete, or goes straight back to Stopped
    /// when the DTO has no popup.
    /// </summary>
    public class CashSquadMultiPopupComponent : SlotComponentBase, IFeature
    {
        /// <summary>
        /// Holds the event-bus subscriptions that RemoveSubscriptions disposes together; the
        /// viewport-offset subscription is not stored here and is removed separately.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private readonly CancellationTokenSource _stopTokenSource = new CancellationTokenSource();
        private readonly IBonusGameStorage _bonusGameStorage;
        /// <summary>
        /// DTO for the latest response. It is replaced on initialization and on every
        /// OnSpinResponse, and read both when a run starts and in OnAnimationComplete.
        /// </summary>
        private CashSquadMultiPopupDto _dto;
        /// <summary>
        /// Root of the combined popup scene. It is created only on runs that are not a free-spin
        /// coin grab, and it is null again after teardown.
        /// </summary>
        private AbstractNode _popupsRoot;

        private ControlNode _moneyCasePopup;
        private ControlNode _apolloStartFreespinsPopup;
        private ControlNode _pharaonStartFreespinsPopup;
        private ControlNode _easternStartFreespinsPopup;

        private ControlNode _vegasCashWelcomeCoinGrabPopup;
        private ControlNode _easternCashWelcomeCoinGrabPopup;
        private ControlNode _pharaonCashWelcomeCoinGrabPopup;
        private ControlNode _apolloCashWelcomeCoinGrabPopup;

        /// <summary>
        /// Standalone coin-grab popup, created instead of _popupsRoot when a coin grab lands during
        /// free spins.
        /// </summary>
        private ControlNode _startFsCoinGrabPopup;
        /// <summary>
        /// Container attached under Scenes.FeatureTopMost on each run. It is recreated after each
        /// teardown, so a disposed instance is never attached again.
        /// </summary>
        private ContainerNode _featureTopMostHolder;

        private ControlNode _moneyCaseShadow;
        /// <summary>
        /// Four shadow nodes from the root scene, indexed 0 to 3 to match respin mode ids 8 to 11;
        /// the list is rebuilt on each run.
        /// </summary>
        private List<ControlNode> _shadowPopups;

        private readonly IChannelControllable _animationPlayer;
        private readonly MachinesEventAggregator _eventAggregator;
        private readonly IEventBusService _eventBusService;

        /// <summary>
        /// Half the viewport offset, applied as the X position of _popupsRoot.
        /// </summary>
        private float _offset;
        /// <summary>
        /// Highest draw order for the current run: the delayed feature count plus 2, so the
        /// interactive popup sits above the shown-only ones.
        /// </summary>
        private int _maxDrawOrder;
        private CashSquadExtendedGameStateMachine<SpinResponseEx> _stateMachine;
        /// <summary>
        /// The last step of the money case sequence sets this to true; run start and
        /// HideStaticPopups clear it. While it is true for a money case, OnAnimationComplete skips
        /// teardown.
        /// </summary>
        private bool _showStaticPopupsOnComplete;
        /// <summary>
        /// Latched by the BackToLobby event and never reset here; once set, OnAnimationComplete
        /// only marks the feature stopped.
        /// </summary>
        private bool _backToLobby;

        public FeatureIdentifier Identifier { get; }
        public FeatureStatus Status { get; }

        public CashSquadMultiPopupComponent(
            AnimationPlayerComponent animationPlayerComponent,
            IBonusGameStorage bonusGameStorage,
            MachinesEventAggregator eventAggregator, IEventBusService eventBusService)
        {
            _bonusGameStorage = bonusGameStorage;
            _eventAggregator = eventAggregator;
            _eventBusService = eventBusService;

            // Only the animation player is kept from the component; the channel is addressed by
            // the feature id string.
            _animationPlayer = animationPlayerComponent.AnimationPlayer;

            Identifier = new FeatureIdentifier("CashSquadMultiPopupFeatureId", 0);
            Status = new FeatureStatus();
        }

        protected override void OnStart()
        {
            // The handlers below rely on the extended state machine exposing the respin,
            // free-spin, stop, bonus and bonus-recovery states.
            _stateMachine = StateMachine as CashSquadExtendedGameStateMachine<SpinResponseEx>;

            // Entering respins or free spins unlocks the bottom panel, and entering Stop locks it
            // (see CheckAppliedFeatures).
            _stateMachine.BeginRespins.ParamedEntered += OnBeginRespins;
            _stateMachine.BeginFreeSpins.ParamedEntered += OnBeginFreeSpins;


            _stateMachine.Stop.ParamedEntered += OnStopSlot;

            // Leaving the bonus state tears down any static popups, and entering bonus recovery
            // rebuilds them in static form.
            _stateMachine.Bonus.ParamedExited += HideStaticPopups;
            _stateMachine.BonusRecovery.ParamedEntered += ShowStaticPopups;
        }

        protected override void OnStop()
        {
            // Handlers are removed one-for-one with OnStart, so a stopped component receives no
            // state-machine callbacks.
            _stateMachine.BeginRespins.ParamedEntered -= OnBeginRespins;
            _stateMachine.BeginFreeSpins.ParamedEntered -= OnBeginFreeSpins;


            _stateMachine.Stop.ParamedEntered -= OnStopSlot;

            _stateMachine.Bonus.ParamedExited -= HideStaticPopups;
            _stateMachine.BonusRecovery.ParamedEntered -= ShowStaticPopups;
        }

        /// <summary>
        /// Two dispatcher events drive the static popups directly. Both are handled here and return
        /// false instead of going to the base handler.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "CashSquad.PlayStaticMultiPopupAction"))
            {
                ShowStaticPopups(CurrentResponse, PreviousResponse);
                return false;
            }

            if (SimpleEventWithId.IsSimpleEvent(e, "CashSquad.HideStaticMultiPopupAction"))
            {
                HideStaticPopups(CurrentResponse, PreviousResponse);
                return false;
            }

            return base.HandleEvent(e);
        }

        /// <summary>
        /// Only recomputes the DTO; nothing is shown until Run.
        /// </summary>
        public void OnSpinResponse(SpinResponseEx spinResponse)
        {
            _dto = FillDto(spinResponse);
        }

        public void Run(string actionName = null)
        {
            // A normal run plays the full show sequence and tears down when the channel finishes.
            RunWithStaticState(false);
        }

        /// <summary>
        /// With staticState true, the money case is left out, the other popups are only shown in
        /// their static state, and no finish callback is registered. Status then stays Running
        /// until HideStaticPopups calls OnAnimationComplete.
        /// </summary>
        private void RunWithStaticState(bool staticState)
        {
            Status.State = FeatureState.Running;

            if (_dto.IsAnyPopupAvailable)
            {
                // The slot layout is cleared before any popup is built; OnAnimationComplete
                // publishes the matching restore.
                _eventBusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "ClearSlotLayout");

                PrepareResource(_dto);
                // Scene nodes must exist before the action is built, because the builders look up
                // popups and set draw orders on them.
                _animationPlayer.AddInChannel("CashSquadMultiPopupFeatureId", BuildPopupsAction(_dto, staticState));

                // Reset after building; only the money case sequence sets it again, as its final
                // step.
                _showStaticPopupsOnComplete = false;

                if (!staticState)
                {
                    // Once the channel finishes, OnAnimationComplete tears down the nodes.
                    _animationPlayer.RegisterOnChannelFinished("CashSquadMultiPopupFeatureId", _ => OnAnimationComplete());
                }
                _animationPlayer.PlayChannel("CashSquadMultiPopupFeatureId");
            }
            else
            {
                // Nothing to show, so the feature ends at once without touching the scene.
                Status.State = FeatureState.Stopped;
            }
        }

        public void TrySkip()
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The first DTO comes from the start-game response, so a feature pending at load can
            // run before any spin.
            _dto = FillDto(StartGameResponse);

            AddSubscriptions();

            // Created but not attached; PrepareResource adds it under FeatureTopMost on each run.
            _featureTopMostHolder = new ContainerNode(Scenes.FeatureTopMost.Game, 0);
        }

        protected override void OnDispose()
        {
            // Disposes any popups still alive, for example when a static show or a lobby exit
            // skipped teardown.
            _popupsRoot.DisposeIfNotNull();
            _startFsCoinGrabPopup.DisposeIfNotNull();
            _featureTopMostHolder.DisposeIfNotNull();
            RemoveSubscriptions();
            base.OnDispose();
        }

        private void PrepareResource(CashSquadMultiPopupDto dto)
        {
            // Attaches the holder for this run; after a teardown this is a fresh instance.
            Scenes.FeatureTopMost.AddChild(_featureTopMostHolder);

            // The shadows live in the root scene, not in the popup scene, and are looked up by the
            // names shadowPopup_0 to shadowPopup_3.
            _shadowPopups = new List<ControlNode>();
            for (int i = 0; i < 4; i++)
            {
                _shadowPopups.Add(GameEnvironment.RootScene.BfSearch<ControlNode>($"shadowPopup_{i}"));
            }

            // A coin grab during free spins uses its own single-popup scene, chosen by respin
            // mode; any other case loads the combined scene that holds all popups.
            if (dto.IsFreeSpin && dto.IsCoinGrabAvailable)
            {
                var popupPath = GetStartFsCoinGrabPopupPath(dto.RespinModeId);
                // An unknown mode id gives no path, so no popup is created and
                // GetSingleCoinGrabActions later builds an empty sequence.
                if (popupPath != null)
                {
                    _startFsCoinGrabPopup = (ControlNode)SceneFactory.CreateAndInitialize<AbstractNode>(popupPath);
                    _featureTopMostHolder.AddChild(_startFsCoinGrabPopup);
                }
            }
            else
            {
                _popupsRoot = SceneFactory.CreateAndInitialize<AbstractNode>("slot/popups/freespins/win/scene.object");
                // The current viewport offset is applied at creation; later changes arrive through
                // ViewPortOffsetChanged.
                _popupsRoot.TransformModel.PositionX = _offset;
                _moneyCasePopup = _popupsRoot.BfSearch<ControlNode>("vegasCash_moneyCase_popup");
                _apolloStartFreespinsPopup = _popupsRoot.BfSearch<ControlNode>("apolloCash_freespins_popup");
                _pharaonStartFreespinsPopup = _popupsRoot.BfSearch<ControlNode>("pharaonCash_freespins_popup");
                _easternStartFreespinsPopup = _popupsRoot.BfSearch<ControlNode>("easterCash_freespins_popup");
                _vegasCashWelcomeCoinGrabPopup = _popupsRoot.BfSearch<ControlNode>("vegasCash_coinGrab_popup");
                _easternCashWelcomeCoinGrabPopup = _popupsRoot.BfSearch<ControlNode>("easterCash_coinGrab_popup");
                _pharaonCashWelcomeCoinGrabPopup = _popupsRoot.BfSearch<ControlNode>("pharaonCash_coinGrab_popup");
                _apolloCashWelcomeCoinGrabPopup = _popupsRoot.BfSearch<ControlNode>("apolloCash_coinGrab_popup");

                _featureTopMostHolder.AddChild(_popupsRoot);

                // The money case shadow is a root-scene node, separate from the four mode shadows.
                _moneyCaseShadow = GameEnvironment.RootScene.BfSearch<ControlNode>("shadowPopup_moneyCase");
            }
        }

        /// <summary>
        /// Maps respin modes 9, 10 and 11 to per-mode coin-grab scenes; mode 8 and any other id
        /// return null.
        /// </summary>
        private static string GetStartFsCoinGrabPopupPath(int respinModeId)
        {
            switch (respinModeId)
            {
                case 9: return "slot/popups/freespins/win/easterCash_coinGrab.object";
                case 10: return "slot/popups/freespins/win/pharaonCash_coinGrab.object";
                case 11: return "slot/popups/freespins/win/apolloCash_coinGrab.object";
                default: return null;
            }
        }

        private void AddSubscriptions()
        {
            // This subscription ends when DisposeToken is cancelled, and RemoveSubscriptions also
            // unsubscribes it.
            _eventAggregator.ViewPortOffset.SubscribeWithReplayWithCancellation(ViewPortOffsetChanged, DisposeToken);
            _subscriptions.Add(_eventBusService.Subscribe<int>("General", "BackToLobby", OnBackToLobby));
        }

        private void OnBackToLobby(int obj)
        {
            _backToLobby = true;
        }

        /// <summary>
        /// Checks the Pharaon, Eastern and Apollo mode id sets in that order, so an id in more than
        /// one set takes the first match. An id in none of them gives null, and the
        /// start-free-spins sequence stays empty.
        /// </summary>
        private ControlNode GetPopupByFreeSpinModeId(int freeSpinModeId)
        {
            if (CashSquadConstants.PharaonFreeSpinModeIds.Contains(freeSpinModeId))
            {
                return _pharaonStartFreespinsPopup;
            }

            if (CashSquadConstants.EasternFreeSpinModeIds.Contains(freeSpinModeId))
            {
                return _easternStartFreespinsPopup;
            }

            if (CashSquadConstants.ApolloFreeSpinModeIds.Contains(freeSpinModeId))
            {
                return _apolloStartFreespinsPopup;
            }

            return null;
        }

        private void RemoveSubscriptions()
        {
            _eventAggregator.ViewPortOffset.Unsubscribe(ViewPortOffsetChanged);
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        private void ViewPortOffsetChanged(float offset)
        {
            // Example: an offset of 300 moves the popup root to X = 150.
            _offset = offset / 2;
            // Only an attached root is moved; a detached or cleared one is skipped.
            if (_popupsRoot?.Parent != null)
            {
                _popupsRoot.TransformModel.PositionX = _offset;
            }
        }

        private AbstractIntervalAction BuildPopupsAction(CashSquadMultiPopupDto dto, bool staticState)
        {
            // A series that wraps one parallel group; the wrapper is the channel's top-level
            // action.
            var sequenceAction = SeriesActionBuilder.CreateActionBuilder();

            var hasDelayedFeatures = dto.DelayedFeatures.Count > 0;
            // Example: two delayed features give 4, so the main interactive popup gets 4 and each
            // shown-only popup gets 3.
            _maxDrawOrder = dto.DelayedFeatures.Count + 2;

            var parallelPopupActions = BuildParallelPopupActions(dto, hasDelayedFeatures, staticState);
            sequenceAction.Add(parallelPopupActions);

            return sequenceAction.Build();
        }

        private AbstractIntervalAction BuildParallelPopupActions(CashSquadMultiPopupDto dto, bool withDelayedFeatures, bool staticStateOnly)
        {
            // Popups animate in with "show" only on a fresh trigger in a normal spin. During free
            // spins, respins or a static run they jump to "static".
            var animPrefix = !CurrentResponse.Spin.WasFreeSpin && !CurrentResponse.Respin.WasRespin && !staticStateOnly ? "show" : "static";
            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();

            // At most one main popup is chosen, in the priority money case, then start free spins,
            // then coin grab; static runs leave out the money case.
            if (dto.IsVegasCashMoneyCase && !staticStateOnly)
            {
                actionBuilder.AddActions(GetMoneyCasePopupActions(withDelayedFeatures));
            }
            else if (dto.IsStartFreeSpins)
            {
                actionBuilder.AddActions(GetStartFreeSpinsActions(dto.FreeSpinModeId, animPrefix, staticStateOnly, withDelayedFeatures, dto.FreeSpinAmount));
            }
            else if (dto.IsCoinGrabAvailable)
            {
                // A free-spin coin grab returns early, so no delayed features are added to it.
                if (dto.IsFreeSpin)
                {
                    actionBuilder.AddActions(GetSingleCoinGrabActions(dto.RespinModeId));
                    return actionBuilder.Build();
                }
                else
                {
                    actionBuilder.AddActions(GetCoinGrabActions(dto.RespinModeId, animPrefix, staticStateOnly, withDelayedFeatures));
                }
            }

            // Each delayed feature is added as a shown-only popup alongside the main one, using
            // its own mode id and, for free spins, its amount.
            if (withDelayedFeatures)
            {
                foreach (var delayedFeature in dto.DelayedFeatures)
                {
                    if (delayedFeature.Type == DelayedFeatureType.FreeSpins)
                    {
                        actionBuilder.AddActions(GetStartFreeSpinsActions(delayedFeature.FeatureModeId, animPrefix, true, false, delayedFeature.FeatureAmount));
                    }
                    else if (delayedFeature.Type == DelayedFeatureType.Respins)
                    {
                        actionBuilder.AddActions(GetCoinGrabActions(delayedFeature.FeatureModeId, animPrefix, true, false));
                    }
                }
            }

            return actionBuilder.Build();
        }

        /// <summary>
        /// Waits for the popup and shadow to reach "show" together, holds 1000 ms when delayed
        /// features follow, then waits for the popup's "hide" state and returns both to "default".
        /// </summary>
        private AbstractIntervalAction GetMoneyCasePopupActions(bool withDelayAfterShow = false)
        {
            _moneyCasePopup.DrawOrder = _maxDrawOrder;

            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            actionBuilder
                .AddAction(new ParallelInterval(
                    new WaitStateAction("show", () => _moneyCasePopup.StateMachine),
                    new WaitStateAction("show", () => _moneyCaseShadow.StateMachine)))
                .AddActionIf(withDelayAfterShow, new DelayAction(1000))
                .AddAction(new ChangeStateAction("start", () => _moneyCaseShadow.StateMachine, false))
                .AddAction(new WaitStateAction("hide", () => _moneyCasePopup.StateMachine))
                .AddAction(new ChangeStateAction("default", () => _moneyCaseShadow.StateMachine, false));

            actionBuilder.AddAction(new ChangeStateAction("default", () => _moneyCasePopup.StateMachine, false));

            // Last step: it records that the money case sequence ran to its end, which
            // OnAnimationComplete checks.
            actionBuilder.AddAction(new FuncIntervalAction(() => _showStaticPopupsOnComplete = true, false));
            
            return actionBuilder.Build();
        }

        /// <summary>
        /// Sets the amount text, then brings the shadow and popup to appearingState in parallel. An
        /// interactive popup then also plays "start", publishes CashSquad.StartFreeSpins and waits
        /// for the btn_start click.
        /// </summary>
        private AbstractIntervalAction GetStartFreeSpinsActions(int freeSpinModeId, string appearingState, bool onlyShow = false, bool withDelayAfterShow = false, int freeSpinAmount = 0)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            var popup = GetPopupByFreeSpinModeId(freeSpinModeId);
            var shadow = GetShadowByFreeSpinModeId(freeSpinModeId);

            // An unknown mode id gives no popup, and the returned sequence is empty.
            if (popup != null)
            {
                //change free spins amount text
                var freeSpinsText = popup.BfSearch<BitmapTextNode>("txt_freeSpins");
                if (freeSpinsText != null)
                {
                    // The amount text is queued first, so it is already set when the popup
                    // appears.
                    actionBuilder.AddAction(new ChangeTextAction(freeSpinAmount.ToString(), () => freeSpinsText, false));
                }

                actionBuilder.AddAction(
                    new ParallelInterval(
                        new ChangeStateAction(appearingState, () => shadow.StateMachine, false),
                        new WaitStateAction(appearingState, () => popup.StateMachine)));

                // Shown-only popups sit one below the top; the interactive branch raises the popup
                // to _maxDrawOrder.
                popup.DrawOrder = _maxDrawOrder - 1;

                if (!onlyShow)
                {
                    popup.DrawOrder = _maxDrawOrder;
                    var button = popup.BfSearch<ButtonNode>("btn_start");
                    actionBuilder
                        .AddActionIf(withDelayAfterShow, new DelayAction(1000))
                        .AddAction(new ChangeStateAction("start", () => shadow.StateMachine, false))
                        .AddAction(new WaitStateAction("start", () => popup.StateMachine))
                        .AddAction(new FuncIntervalAction(() => PublishStartFeature("CashSquad.StartFreeSpins"), true))
                        .AddAction(new ChangeStateAction("up", () => button.StateMachine, false))
                        .AddAction(new WaitForButtonClickedAction(button));
                }
            }

            return actionBuilder.Build();
        }

        /// <summary>
        /// Has the same shape as the free-spin start sequence but is keyed by respin modes 8 to 11,
        /// publishes CashSquad.StartRespins and waits for btn_backToGame; it sets no amount text.
        /// </summary>
        private AbstractIntervalAction GetCoinGrabActions(int respinModeId, string appearingState, bool onlyShow = false, bool withDelayAfterShow = false)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            var popup = GetPopupByRespinModeId(respinModeId);
            var shadow = GetShadowByRespinModeId(respinModeId);

            if (popup != null)
            {
                actionBuilder.AddAction(
                    new ParallelInterval(
                        new ChangeStateAction(appearingState, () => shadow.StateMachine, false),
                        new WaitStateAction(appearingState, () => popup.StateMachine)));

                popup.DrawOrder = _maxDrawOrder - 1;

                if (!onlyShow)
                {
                    popup.DrawOrder = _maxDrawOrder;
                    var button = popup.BfSearch<ButtonNode>("btn_backToGame");
                    actionBuilder
                        .AddActionIf(withDelayAfterShow, new DelayAction(1000))
                        .AddAction(new ChangeStateAction("start", () => shadow.StateMachine, false))
                        .AddAction(new WaitStateAction("start", () => popup.StateMachine))
                        .AddAction(new FuncIntervalAction(() => PublishStartFeature("CashSquad.StartRespins"), true))
                        .AddAction(new ChangeStateAction("up", () => button.StateMachine, false))
                        .AddAction(new WaitForButtonClickedAction(button));
                }
            }

            return actionBuilder.Build();
        }

        /// <summary>
        /// Used only for a coin grab during free spins. It stops the free-spin background sound,
        /// waits for the popup's "start" state and then for the btn_backToGame click, with no
        /// shadow or start event.
        /// </summary>
        private AbstractIntervalAction GetSingleCoinGrabActions(int respinModeId)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            // Null when PrepareResource found no scene path for the mode, which gives an empty
            // sequence.
            if (_startFsCoinGrabPopup != null)
            {
                _startFsCoinGrabPopup.DrawOrder = _maxDrawOrder;
                var button = _startFsCoinGrabPopup.BfSearch<ButtonNode>("btn_backToGame");
                actionBuilder
                    .AddAction(new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new SimpleEventWithId("StopFreeSpinBackgroundSoundEvent", null), true))
                    .AddAction(new WaitStateAction("start", () => _startFsCoinGrabPopup.StateMachine))
                    .AddAction(new ChangeStateAction("up", () => button.StateMachine, false))
                    .AddAction(new WaitForButtonClickedAction(button));
            }

            return actionBuilder.Build();
        }

        private void PublishStartFeature(string eventName)
        {
            _eventBusService.PublishSimple("CashSquad", eventName);
        }

        /// <summary>
        /// Mode 8 is found only in the combined scene; modes 9 to 11 also have standalone scenes
        /// for use during free spins.
        /// </summary>
        private ControlNode GetPopupByRespinModeId(int respinModeId)
        {
            var popup = respinModeId switch
            {
                8 => _vegasCashWelcomeCoinGrabPopup,
                9 => _easternCashWelcomeCoinGrabPopup,
                10 => _pharaonCashWelcomeCoinGrabPopup,
                11 => _apolloCashWelcomeCoinGrabPopup,
                _ => null
            };

            return popup;
        }

        /// <summary>
        /// Index i serves respin mode 8 + i; for example, mode 10 uses shadowPopup_2.
        /// </summary>
        private ControlNode GetShadowByRespinModeId(int respinModeId)
        {
            var shadow = respinModeId switch
            {
                8 => _shadowPopups[0],
                9 => _shadowPopups[1],
                10 => _shadowPopups[2],
                11 => _shadowPopups[3],
                _ => null
            };

            return shadow;
        }

        /// <summary>
        /// Uses the same shadow indices as the respin mapping: Eastern 1, Pharaon 2, Apollo 3.
        /// Index 0 is not used for free spins.
        /// </summary>
        private ControlNode GetShadowByFreeSpinModeId(int freeSpinModeId)
        {
            ControlNode shadow;
            if (CashSquadConstants.PharaonFreeSpinModeIds.Contains(freeSpinModeId))
            {
                shadow = _shadowPopups?[2];
            }
            else if (CashSquadConstants.EasternFreeSpinModeIds.Contains(freeSpinModeId))
            {
                shadow = _shadowPopups?[1];
            }
            else if (CashSquadConstants.ApolloFreeSpinModeIds.Contains(freeSpinModeId))
            {
                shadow = _shadowPopups?[3];
            }
            else
            {
                return null;
            }
            return shadow;
        }

        /// <summary>
        /// Teardown runs when there was a popup and the run was not a money case that reached its
        /// final step; a lobby exit also skips it. Status is set to Stopped in every case.
        /// </summary>
        private void OnAnimationComplete()
        {
            if (_dto.IsAnyPopupAvailable && (!_dto.IsVegasCashMoneyCase || !_showStaticPopupsOnComplete))
            {
                if (!_backToLobby)
                {
                    foreach (var shadowPopup in _shadowPopups)
                    {
                        // Every shadow is sent back to "default", including those not used in this
                        // run.
                        shadowPopup.StateMachine.SendEvent(new ParamEvent<string>("default"));
                    }

                    if (_popupsRoot != null)
                    {
                        // The node is removed with Dispose mode and then disposed again
                        // explicitly. The field is then cleared, so a later teardown or OnDispose
                        // does not reach it again.
                        _featureTopMostHolder.RemoveChild(_popupsRoot, ComponentRemoveMode.Dispose);
                        _popupsRoot.Dispose();
                        _popupsRoot = null;
                    }

                    if (_startFsCoinGrabPopup != null)
                    {
                        _featureTopMostHolder.RemoveChild(_startFsCoinGrabPopup, ComponentRemoveMode.Dispose);
                        _startFsCoinGrabPopup.Dispose();
                        _startFsCoinGrabPopup = null;
                    }

                    // The holder is detached and disposed, then recreated. PrepareResource adds
                    // the new instance on the next run.
                    Scenes.FeatureTopMost.RemoveChild(_featureTopMostHolder, ComponentRemoveMode.Dispose);
                    _featureTopMostHolder = new ContainerNode(Scenes.FeatureTopMost.Game, 0);
                    // Pairs with the ClearSlotLayout published when the run started.
                    _eventBusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "RestoreSlotLayout");
                }
            }

            Status.State = FeatureState.Stopped;
        }

        /// <summary>
        /// The free-spin mode id defaults to -1 and the amount to 0 when the response applies no
        /// free spins; the bonus flag is pushed into the DTO after construction.
        /// </summary>
        private static CashSquadMultiPopupDto FillDto(SpinResponseEx spinResponse)
        {
            var appliedFreeSpins = CashSquadUtils.GetAppliedFreeSpinData(spinResponse);
            var showStartFreeSpins = appliedFreeSpins != null;
            var freeSpinModeId = appliedFreeSpins?.freeSpinModeId ?? -1;
            var delayedFeatures = CashSquadUtils.GetDelayedFeatures(spinResponse);
            var respinMode = CashSquadUtils.GetRespinMode(spinResponse);
            var amount = appliedFreeSpins?.freeSpinCount ?? 0;

            var result = new CashSquadMultiPopupDto(showStartFreeSpins, freeSpinModeId, respinMode, delayedFeatures, spinResponse.Spin.NextSpinWillBeFreeSpin, amount);
            result.UpdateBonusGamesState(spinResponse.IsBonus);
            return result;
        }

        private void OnBeginRespins(SpinResponseEx current, SpinResponseEx previous)
        {
            CheckAppliedFeatures(false);
        }

        private void OnBeginFreeSpins(SpinResponseEx current, SpinResponseEx previous)
        {
            CheckAppliedFeatures(false);
        }

        private void OnStopSlot(SpinResponseEx current, SpinResponseEx previous)
        {
            CheckAppliedFeatures(true);
        }

        /// <summary>
        /// Publishes only when the current response applies free spins, applies respins, or carries
        /// a CHOOSE_BUTTON_SUCCESS trigger. The flag picks lock or unlock for both the bottom panel
        /// and the cheat area, with the feature id as the payload.
        /// </summary>
        private void CheckAppliedFeatures(bool lockBottomPanel)
        {
            var appliedFreeSpins = CashSquadUtils.GetAppliedFreeSpinData(CurrentResponse);
            var appliedRespins = CurrentResponse.FeaturesTrigger.GetValues<NreAppliedRespinsInfo>(FeaturesType.APPLY_RESPINS).FirstOrDefault();
            var appliedNodeRespins = CurrentResponse.FeaturesTrigger.FirstOrDefault(f => f.WinType == FeaturesType.CHOOSE_BUTTON_SUCCESS);

            if (appliedFreeSpins != null || appliedRespins != null || appliedNodeRespins != null)
            {
                _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", lockBottomPanel ? "BottomPanelLockByManager" : "BottomPanelUnlockByManager", "CashSquadMultiPopupFeatureId");
                _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", lockBottomPanel ? "CheatAreaLockByManager" : "CheatAreaUnLockByManager", "CashSquadMultiPopupFeatureId");
            }
        }

        /// <summary>
        /// Bonus recovery redraws the popups for the restored response in their static state.
        /// </summary>
        private void ShowStaticPopups(SpinResponseEx current, SpinResponseEx previous)
        {
            RunWithStaticState(true);
        }

        /// <summary>
        /// Clearing the flag first makes OnAnimationComplete tear down even a money case run,
        /// unless a lobby exit was flagged.
        /// </summary>
        private void HideStaticPopups(SpinResponseEx current, SpinResponseEx previous)
        {
            _showStaticPopupsOnComplete = false;
            OnAnimationComplete();
        }
    }
}
