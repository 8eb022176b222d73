/*
 * Replaces the regular-spin stop-to-spin transition of game 526 with a delay of
 * DelayBetweenFastSpins, run with the bottom panel disabled. AddConfiguration must be called
 * before that transition builds its animation.
 */
using JetBrains.Annotations;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Animations
{
    public class LucyCruiseRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        /// <summary>
        /// Set by AddConfiguration rather than the constructor, so it stays null until that call.
        /// </summary>
        [NotNull] private ISlotsComponents526Configuration _configuration;

        public LucyCruiseRegularSpinAnimationComponent(
            [NotNull] MachinesEventAggregator machinesEventAggregator,
            [NotNull] ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
        }

        public void AddConfiguration([NotNull] ISlotsComponents526Configuration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// Ignores both responses; every regular spin after a stop waits the same configured delay.
        /// </summary>
        protected override AbstractIntervalAction BuildStopToRegularSpinAnimation(SpinResponseEx currentResponse,
            SpinResponseEx previousResponse)
        {
            return RunWithDisabledBottomPanel(new DelayAction(_configuration.DelayBetweenFastSpins));
        }
    }
}
