/*
 * Adds fly-icon and jackpot animations before win lines on scatter spins, running both in parallel
 * from shared feature data.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Games.Game398.Slot.FakeFlyIcon;
using BRITEVEX.Machines.Games.Game398.Slot.Jackpot;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Games.Game398.Slot.AnimationComponents
{
    class PrinceScatterAnimationComponent : DataDrivenScatterAnimationComponent
    {
        readonly PrinceJackpotAnimationBuilder _jackpotAnimation;
        readonly PrinceFlyIconAnimationBuilder _flyIconAnimation;
        
        public PrinceScatterAnimationComponent(MachinesEventAggregator machinesEventAggregator,ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
            _jackpotAnimation = new PrinceJackpotAnimationBuilder();
            _flyIconAnimation = new PrinceFlyIconAnimationBuilder();
        }

        /// <summary>
        /// The fly-icon animation is added unconditionally, unlike in the bonus component. It gets
        /// an empty zero-length action in place of a bottom panel enable, so nothing here
        /// re-enables the panel.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var actionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            actionBuilder.Add(_flyIconAnimation.GetFeatureAnimationBeforeWinLines(FeaturesEventDto, new EmptyIntervalAction(0f))); 
            actionBuilder.Add(_jackpotAnimation.GetFeatureAnimationBeforeWinLines(FeaturesEventDto));
            return actionBuilder.Build();
        }
    }
}
