/*
 * Extends the regular-spin animation flow of a cash slot with bonus-game start, bottom-panel
 * locking and a coin-grab background change. OnInitialize wraps the init-to-idle transition,
 * subscribes to two bonus-game failure events, hooks four recovery or transition events and finds
 * the reels and background nodes. The bottom panel is locked under the bonus-game lock feature
 * when init animations are queued or when reels stop with bonus games stored. It is unlocked by
 * the init-to-idle animation, by the after-win-lines bonus start, or when one of the hooked
 * recovery events fires. OnDispose detaches the same handlers and disposes the subscriptions
 * before the base cleanup.
 */
namespace BRITEVEX.Machines.Games.Game469.Slot.AnimationComponents
{
    using global::Monosyne.Fsm;
    using global::EventBus;
    using global::Monosyne.Scene.V3;
    using global::Monosyne.Actions;
    using global::Monosyne.Actions.Interval;
    using System;
    using System.Collections.Generic;
    using Core.Controllers.Infra.Events;
    using Slots.Games.Common.Actions.Builders;
    using Slots.Games.Common.CashSlotComponents.AnimationComponents;
    using Slots.Games.Common.ReelActions;
    using Slots.Components.BonusGame.Contracts;
    using AnimationPlayer.Contracts;
    using Slots.Games.Common.AnimationPlayer;
    using Slots.Games.Common.Commands;
    using Slots.Games.Common.FeatureManager.AbstractAction;
    using AnimationActions.StateMachine;
    using Slots;
    using BRITEVEX.Contracts.Arena;
    using Slots.Components.Promotions;
    using GameStateMachine;
    using Networking.Model;
    using global::Monosyne.Ext;
    using Ext;
    using global::BonusGame.Api.Model.Dto;

    class VeniceJackpotRegularSpinAnimationComponent : CashSlotRegularSpinAnimationComponent
    {
        readonly IChannelControllable _animationPlayer;
        readonly IEventBusService _eventBusService;
        /// <summary>
        /// Holds the event bus subscription handles created in OnInitialize; OnDispose disposes and
        /// then empties it, so a second dispose finds nothing left to release.
        /// </summary>
        readonly List<IDisposable> _subscriptions;
        readonly IBonusGameStorage _bonusGameStorage;
        /// <summary>
        /// Both nodes are assigned in OnInitialize by breadth-first search of the root scene.
        /// ChangeSlotBackground reads their state machines through lambdas, so they are only
        /// dereferenced when that action runs.
        /// </summary>
        ControlNode _reels, _background;

        public VeniceJackpotRegularSpinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            IEventBusService eventBusService,
            AnimationPlayerComponent animationPlayerComponent,
            IBonusGameStorage bonusGameStorage,
            PromotionsRepositoryComponent promotionsRepositoryComponent)
            : base(machinesEventAggregator,
                reelsAnimationBuilderComponent,
                promotionsRepositoryComponent)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _eventBusService = eventBusService;
            _bonusGameStorage = bonusGameStorage;
            _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            var initToIdle = StateMachine.InitToIdle;
            // The existing transition animation is captured before SetLazyAnimation replaces it,
            // so it still plays as the last step of the new series; when it is null an empty
            // interval keeps the series complete.
            var baseAction = initToIdle.Action;
            // Steps run in order: start the bonus game feature, resume the state machine, unlock
            // the bottom panel locked earlier in the init channel, then play the previous init
            // animation.
            initToIdle.SetLazyAnimation(r => new SeriesAction
                (
                    new StartFeatureAction(BRITEVEX.Machines.Slots.Games.Common.FeatureManager.FeatureIds.BonusGameFeature, 0, GameEnvironment.SlotEventDispatcher),
                    new FuncIntervalAction(() => StateMachine.Resume()),
                    EnableBottomPanelByFeatureId(_eventBusService, BonusGameFeatureIds.BonusGameLockFeature),
                    baseAction ?? new EmptyIntervalAction()
                )
            );

            // Service-unavailable and resources-unavailable events share one handler, which reacts
            // only to popup launches.
            _subscriptions.Add(_eventBusService
                .Subscribe<BonusGameData>(BonusGameFeature.NameSpace, BonusGameFeature.BonusGameServiceUnavailableEventId, OnBonusGameServiceUnavailable));
            _subscriptions.Add(_eventBusService
                .Subscribe<BonusGameData>(BonusGameFeature.NameSpace, BonusGameFeature.BonusGameResourcesUnavailableEventId, OnBonusGameServiceUnavailable));

            // Entering free-spin recovery, or finishing the bonus-to-free-spin transition, unlocks
            // the bottom panel that the bonus-game lock may still hold.
            StateMachine.FreeSpinRecovery.Entered += OnRecoveryWithEnableBottomPanel;
            StateMachine.BonusToBeginFreeSpin.Finished += OnRecoveryWithEnableBottomPanel;

            // The cast requires the game's state machine to be the extended Venice type; any other
            // type throws InvalidCastException here and again in OnDispose.
            var extStateMachine = (VeniceJackpotExtendedGameStateMachine<SpinResponseEx>)StateMachine;
            extStateMachine.RespinsRecovery.Entered += OnRecoveryWithEnableBottomPanel;
            extStateMachine.BonusToBeginRespin.Finished += OnRecoveryWithEnableBottomPanel;

            var rootScene = GameEnvironment.RootScene;
            _reels = rootScene.BfSearch<ControlNode>("reels");
            _background = rootScene.BfSearch<ControlNode>("slot_bg");
        }

        protected override void OnDispose()
        {
            var extStateMachine = (VeniceJackpotExtendedGameStateMachine<SpinResponseEx>)StateMachine;
            extStateMachine.RespinsRecovery.Entered -= OnRecoveryWithEnableBottomPanel;
            extStateMachine.BonusToBeginRespin.Finished -= OnRecoveryWithEnableBottomPanel;

            StateMachine.FreeSpinRecovery.Entered -= OnRecoveryWithEnableBottomPanel;
            StateMachine.BonusToBeginFreeSpin.Finished -= OnRecoveryWithEnableBottomPanel;

            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }

        protected override bool HandleEvent(IEvent e)
        {
            // When init animations are queued, the lock is added to the init channel; the
            // init-to-idle animation set up in OnInitialize releases it.
            if (SlotEventDispatcher.SimpleEventWithId.IsSimpleEvent(e, SlotEventContainer.AddInitAnimationsEventId))
            {
                _animationPlayer.AddInChannel
                (
                    AnimationChannels.InitChannel,
                    DisableBottomPanelByFeatureId(_eventBusService, BonusGameFeatureIds.BonusGameLockFeature)
                );
            }

            return base.HandleEvent(e);
        }

        /// <summary>
        /// The panel is locked right after the reels stop only when bonus games are stored;
        /// GetFeatureAnimationAfterGeneralWinLines releases that lock after starting the bonus
        /// game.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
            => _bonusGameStorage.HasBonusGames
                ? DisableBottomPanelByFeatureId(_eventBusService, BonusGameFeatureIds.BonusGameLockFeature)
                : new EmptyIntervalAction();

        /// <summary>
        /// Coins grab takes precedence: when it is available, expanding wild is not played even if
        /// also available. With neither available, the built series contains nothing.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var builder = SeriesActionBuilder.CreateActionBuilder();

            if (FeaturesEventDto.IsFeatureAvailable(FeatureIds.CoinsGrabFeature))
            {
                builder.Add(RunWithDisabledBottomPanel(FeaturesEventDto.GetAnimationById(FeatureIds.CoinsGrabFeature, SetIds.IntroSet)));
            }
            else if (FeaturesEventDto.IsFeatureAvailable(FeatureIds.ExpandingWild))
            {
                builder.Add(DisableBottomPanelByFeatureId(_eventBusService, FeatureIds.ExpandingWild));
                builder.Add(FeaturesEventDto.GetAnimationById(FeatureIds.ExpandingWild, SetIds.StartSet));
                builder.Add(EnableBottomPanelByFeatureId(_eventBusService, FeatureIds.ExpandingWild));
            }

            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
            => new EmptyIntervalAction();

        /// <summary>
        /// With bonus games stored, the steps run in order: special-icon win lines, start the bonus
        /// game feature, unlock the panel, then resume the state machine. Without bonus games the
        /// result is an empty series.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            var builder = SeriesActionBuilder.CreateActionBuilder();

            if (_bonusGameStorage.HasBonusGames)
            {
                builder.Add(FeaturesEventDto.GetAnimationById(ReelsAnimations.WinLines, SetIds.SpecialIconsWinLinesSet));
                builder.Add(new StartFeatureAction(BRITEVEX.Machines.Slots.Games.Common.FeatureManager.FeatureIds.BonusGameFeature, 0, GameEnvironment.SlotEventDispatcher));
                builder.Add(EnableBottomPanelByFeatureId(_eventBusService, BonusGameFeatureIds.BonusGameLockFeature, false));
                builder.Add(new FuncIntervalAction(() => StateMachine.Resume()));
            }

            return builder.Build();
        }

        /// <summary>
        /// The reels and background switch to the free-spin grid state for the whole coin-grab flow
        /// and return to the default state once the base flow finishes.
        /// </summary>
        protected override AbstractIntervalAction GetCoinsGrabFeatureAnimationFlow()
            => new SeriesAction
               (
                   ChangeSlotBackground(SlotogramIdConstants.GridStateIds.FreeSpin),
                   base.GetCoinsGrabFeatureAnimationFlow(),
                   ChangeSlotBackground(SlotogramIdConstants.GridStateIds.Default)
               );

        /// <summary>
        /// Only popup-launched bonus games send the player back to the lobby; other launch modes
        /// are ignored.
        /// </summary>
        void OnBonusGameServiceUnavailable(BonusGameData data)
        {
            if (data.LaunchMode == BonusLaunchModes.Popup)
            {
                new BackToLobbyCommand(GameEnvironment.SlotEventDispatcher, ArenaDestination.Lobby).Execute();
            }
        }

        /// <summary>
        /// The unlock is played through the player's temporary channel, not the init channel,
        /// because these handlers fire outside the init flow.
        /// </summary>
        void OnRecoveryWithEnableBottomPanel()
        {
            _animationPlayer.PlayInTemporaryChannel(EnableBottomPanelByFeatureId(_eventBusService, BonusGameFeatureIds.BonusGameLockFeature));
        }

        /// <summary>
        /// Both state changes run in parallel, so the reels and the background switch together.
        /// </summary>
        AbstractIntervalAction ChangeSlotBackground(string state)
            => new ParallelInterval
            (
                new ChangeStateAction(state, () => _reels.StateMachine),
                new ChangeStateAction(state, () => _background.StateMachine)
            );
    }
}
