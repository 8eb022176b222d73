/*
 * Extends the data-driven bonus animation so that, before win lines, a vibration event is
 * dispatched, then the Medusa teaser plays, then the base class's own pre-win-line animation runs,
 * all as one quick series.
 */
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.Vibration;
using Core.Controllers.Infra.Events;
using BRITEVEX.AnimationActions;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Games.Game495.AnimationComponents
{
    class Medusa2BonusAnimationComponent : DataDrivenBonusAnimationComponent
    {
        private readonly Medusa2ActionBuilder _actionBuilder;

        public Medusa2BonusAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, AnimationPlayerComponent animationPlayerComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
            // The teaser builder is created once per component from the animation player
            // component's player.
            _actionBuilder = new Medusa2ActionBuilder(animationPlayerComponent.AnimationPlayer);
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            // The vibration step is added with AddAction, not an If variant, so it is dispatched
            // on every call, even when no teaser plays; the base animation comes last, so it waits
            // until the teaser finishes.
            return CompositeActionBuilder.CreateQuickSeriesActionBuilder(FeaturesEventDto)
                                         .AddAction(new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new VibrationActionEvent(5)))
                                         .AddAction(_actionBuilder.GetTeaserAnimation(FeaturesEventDto))
                                         .AddAction(base.GetFeatureAnimationBeforeWinLines())
                                         .Build();
        }
    }
}
