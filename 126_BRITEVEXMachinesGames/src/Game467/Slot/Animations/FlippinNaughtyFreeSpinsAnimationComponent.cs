/*
 * Free-spins animation component that adds the bonus-game step. After the reels stop, it locks the
 * bottom panel under "BonusGameLockFeature", but only when bonus games are stored. After the
 * general win lines, it plays the icon animation from FlippinNaughtyAnimationBuilder and then
 * TryStartBonusGame. That method pauses the free-spins background sound, starts
 * "BonusGameFeature", resumes the sound, unlocks the panel and resumes the state machine. Recovery
 * into free spins reuses TryStartBonusGame through the init transition.
 */
using EventBus;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Games.Game467.Slot.Animations
{
    public class FlippinNaughtyFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        private readonly MultiEngineReelEngineComponent _reelEngineComponent;
        private readonly FlippinNaughtyAnimationBuilder _animationBuilder;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IBonusGameStorage _bonusGameStorage;

        /// <summary>
        /// These ids must match the ones that FlippinNaughtyFreeSpinsBackgroundSoundComponent
        /// compares against, or pausing and resuming the sound does nothing.
        /// </summary>
        const string PauseBackgroundSound = "PauseFreeSpinsBackgroundSound";
        const string ResumeBackgroundSound = "ResumeFreeSpinsBackgroundSound";

        public FlippinNaughtyFreeSpinsAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            MultiEngineReelEngineComponent reelEngineComponent,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            IEventBusPublisher eventBusPublisher,
            IBonusGameStorage bonusGameStorage)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, null)
        {
            // The builder holds no state, so one instance serves every spin.
            _animationBuilder = new FlippinNaughtyAnimationBuilder();

            _reelEngineComponent = reelEngineComponent;
            _eventBusPublisher = eventBusPublisher;
            _bonusGameStorage = bonusGameStorage;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The recovery transition is rebound only when it already carries an action. The
            // method is passed as a delegate, so the bonus sequence is built when the transition
            // runs, not at initialization.
            if (StateMachine.InitToFreeSpinRecovery.Action != null)
            {
                StateMachine.InitToFreeSpinRecovery
                            .SetLazyAnimation<InitToFreeSpinRecovery<SpinResponseEx>>(TryStartBonusGame);
            }
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            // With no stored bonus games, a zero-length action is returned, and the panel is left
            // unlocked.
            if (!_bonusGameStorage.HasBonusGames)
            {
                return new EmptyIntervalAction(0f);
            }

            // This lock pairs with EnableBottomPanelByFeatureId in TryStartBonusGame, which uses
            // the same feature id.
            return DisableBottomPanelByFeatureId(_eventBusPublisher, "BonusGameLockFeature");
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            // The icon animation, which may be empty, runs fully before the bonus start is
            // attempted.
            return new SeriesAction(
                    _animationBuilder.GetBonusWinIconsAnimation(
                        CurrentResponse, _reelEngineComponent.ReelEngines[0], GameEnvironment.IconModel),
                    TryStartBonusGame()
            );
        }
        private AbstractIntervalAction TryStartBonusGame()
        {
            var compositeActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // Without stored bonus games, Build() returns an empty series: no sound events, no
            // feature start and no StateMachine.Resume from here.
            if (_bonusGameStorage.HasBonusGames)
            {
                compositeActionBuilder.Add(
                    new FuncIntervalAction(() => GameEnvironment.SlotEventDispatcher.Dispatch(new SimpleEventWithId(PauseBackgroundSound)), true)
                );
                compositeActionBuilder.Add(
                    new StartFeatureAction("BonusGameFeature", 0, GameEnvironment.SlotEventDispatcher, null));

                compositeActionBuilder.Add(
                    new FuncIntervalAction(() => GameEnvironment.SlotEventDispatcher.Dispatch(new SimpleEventWithId(ResumeBackgroundSound)), true));

                compositeActionBuilder.Add(EnableBottomPanelByFeatureId(_eventBusPublisher, "BonusGameLockFeature", true));

                // Resume is the last step, so the state machine continues only after the feature,
                // the sound resume and the panel unlock.
                compositeActionBuilder.Add(new FuncIntervalAction(() => StateMachine.Resume(), true));
            }

            return compositeActionBuilder.Build();
        }
    }
}
