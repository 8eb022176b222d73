/*
 * Replaces the scatter line animation with a wait on the transition channel. The scatter step
 * holds until every transition stage that the free-spins component queued on that channel has
 * stopped, so the scatter never overlaps the transition.
 */
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;

namespace BRITEVEX.Machines.Games.Game456.Slot.AnimationComponents
{
    public class AmazeMeScatterAnimationComponent : DataDrivenScatterAnimationComponent
    {
        private readonly IChannelControllable _animationPlayer;

        public AmazeMeScatterAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent,
            ArtEngineComponent artMainEngine = null
        ) : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override Monosyne.Actions.Interval.AbstractIntervalAction BuildScatterLineAnimation(SpinResponseEx currentResponse,
            SpinResponseEx previousResponse)
        {
            // The name must match the free-spins component's channel exactly, including its
            // spelling; any other name waits on a different channel.
            return new WaitForChannelStopAction("AmazeTransitionChanel", _animationPlayer);
        }
    }
}
