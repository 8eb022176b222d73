/*
 * Extends the regular-spin animations so bonus games run behind a bottom-panel lock. When pending
 * bonus games exist, the panel is disabled at request time. After the win lines, the bonus
 * win-line sets play, background sound is force-stopped, the bonus feature starts and the panel is
 * re-enabled, in that order. Handlers on the animation state machine are added in OnInitialize and
 * removed in OnDispose. They start the bonus feature once initialisation reaches idle, and they
 * re-enable the panel after free-spin recovery and after a bonus returns to idle. An init event
 * queues a panel disable on the init channel.
 */
using System.Collections.Generic;
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.Games.Game456.Slot.AnimationComponents
{
    public class AmazeMeRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        private readonly IChannelControllable _animationPlayer;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IBonusGameStorage _bonusGameStorage;
        public Dictionary<int, string> BonusTypeByMachineId;

        public AmazeMeRegularSpinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusPublisher eventBusPublisher,
            IBonusGameStorage bonusGameStorage,
            ArtEngineComponent artMainEngine = null
        ) : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _eventBusPublisher = eventBusPublisher;
            _bonusGameStorage = bonusGameStorage;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            StateMachine.InitToIdle.Finished += IdleFinished;
            StateMachine.FreeSpinRecovery.Entered += OnRecoveryWithEnableBottomPanel;
            StateMachine.BonusToIdle.Finished += OnRecoveryWithEnableBottomPanel;
        }

        protected override void OnDispose()
        {
            StateMachine.InitToIdle.Finished -= IdleFinished;
            StateMachine.FreeSpinRecovery.Entered -= OnRecoveryWithEnableBottomPanel;
            StateMachine.BonusToIdle.Finished -= OnRecoveryWithEnableBottomPanel;

            base.OnDispose();
        }

        /// <summary>
        /// On the init-animations event, a panel disable is queued on "InitChannel". The event
        /// still goes to the base handler, whose result is returned in every case.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "AddInitAnimationsEvent"))
            {
                _animationPlayer.AddInChannel("InitChannel", this.DisableBottomPanelByFeatureId(_eventBusPublisher, "BonusGameLockFeature"));
            }

            return base.HandleEvent(e);
        }

        protected override Monosyne.Actions.Interval.AbstractIntervalAction BuildRegularSpinToIdleAnimation(SpinResponseEx currentResponse,
            SpinResponseEx previousResponse)
        {
            return CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                .AddAction(base.BuildRegularSpinToIdleAnimation(currentResponse, previousResponse)).Build();
        }

        protected override Monosyne.Actions.Interval.AbstractIntervalAction BuildMakeRequestToStopRegularSpinAnimation(SpinResponseEx currentResponse,
            SpinResponseEx previousResponse)
        {
            // HasBonusGames is read once, when this sequence is built, not when it plays. A change
            // after building does not add or remove the panel disable.
            return CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                .AddActionIf(_bonusGameStorage.HasBonusGames, this.DisableBottomPanelByFeatureId(_eventBusPublisher, "BonusGameLockFeature"))
                .AddAction(base.BuildMakeRequestToStopRegularSpinAnimation(currentResponse, previousResponse))
                .Build();
        }

        protected override Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            // The order matters: sound stops before the bonus feature starts, and the panel is
            // re-enabled last. All four actions are skipped when HasBonusGames is false at build
            // time.
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                .AddAction(base.GetFeatureAnimationAfterGeneralWinLines())
                .AddActionsIf(_bonusGameStorage.HasBonusGames,
                    GetBonusWinLineAnimation(),
                    new FuncIntervalAction(() =>
                    {
                        _eventBusPublisher.PublishSimple("InternalSlot", BackgroundSoundConstants.ForceStopSound);
                    }, true),
                    new StartFeatureAction("BonusGameFeature", dispatcher: GameEnvironment.SlotEventDispatcher), 
                    this.EnableBottomPanelByFeatureId(_eventBusPublisher, "BonusGameLockFeature", true));

            return builder.Build();
        }

        /// <summary>
        /// Runs when InitToIdle finishes, without checking HasBonusGames. It starts the bonus
        /// feature and then re-enables the panel disabled through "InitChannel" in HandleEvent.
        /// </summary>
        private void IdleFinished()
        {
            _animationPlayer.PlayInTemporaryChannel(new SeriesAction(
                    new StartFeatureAction("BonusGameFeature", dispatcher: GameEnvironment.SlotEventDispatcher), 
                    this.EnableBottomPanelByFeatureId(_eventBusPublisher, "BonusGameLockFeature", true)
                    ));
        }

        /// <summary>
        /// Plays the general win lines first and then the special icon win line set, one after the
        /// other.
        /// </summary>
        private AbstractIntervalAction GetBonusWinLineAnimation()
        {
            return new SeriesAction(
                FeaturesEventDto.GetAnimationById("Win Lines", "General win lines Set"),
                FeaturesEventDto.GetAnimationById("Win Lines", "Special icons win line animation Set")
            );
        }

        /// <summary>
        /// Shared by FreeSpinRecovery.Entered and BonusToIdle.Finished. In both cases it plays only
        /// the panel re-enable, on a temporary channel.
        /// </summary>
        private void OnRecoveryWithEnableBottomPanel()
        {
            _animationPlayer.PlayInTemporaryChannel(
                this.EnableBottomPanelByFeatureId(_eventBusPublisher, "BonusGameLockFeature", true));
        }
    }
}
