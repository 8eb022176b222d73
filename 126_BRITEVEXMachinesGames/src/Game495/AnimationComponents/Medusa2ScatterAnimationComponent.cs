/*
 * Adds the same Medusa2ActionBuilder teaser to the data-driven scatter animation. Before win lines
 * it plays the teaser, then the base scatter animation. Unlike the regular spin component, it adds
 * no bottom panel actions.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Games.Game495.AnimationComponents
{
    internal class Medusa2ScatterAnimationComponent : DataDrivenScatterAnimationComponent
    {
        private readonly Medusa2ActionBuilder _actionBuilder;

        /// <summary>
        /// Passes a null ArtEngineComponent to the base constructor. The cast only gives the null a
        /// type, so the overload taking that parameter is chosen.
        /// </summary>
        public Medusa2ScatterAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, AnimationPlayerComponent animationPlayerComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent, (ArtEngineComponent) null)
        {
            _actionBuilder = new Medusa2ActionBuilder(animationPlayerComponent.AnimationPlayer);
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            // Teaser first, base scatter animation second, in the order added.
            return ((IActionBuilder) CompositeActionBuilder.CreateQuickSeriesActionBuilder(FeaturesEventDto)
                .AddAction(_actionBuilder.GetTeaserAnimation(FeaturesEventDto))
                .AddAction(base.GetFeatureAnimationBeforeWinLines())).Build();
        }
    }
}
