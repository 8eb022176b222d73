/*
 * Dispatches CheckBoosterEnd at a point that depends on win lines. It fires before win lines when
 * the Win Lines feature is absent and after general win lines when that feature is present.
 */
using ArtEngine.Core;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.SlotEventDispatcher;


namespace BRITEVEX.Machines.Games.Game516.Slot.Animations
{
    public class Episodes2RegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        public Episodes2RegularSpinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
        }

        /// <summary>
        /// Handles the case with no win lines, where the after-win-lines hook below adds nothing.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            ICompositeActionBuilder actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(this.FeaturesEventDto);

            actionBuilder.AddIf(!this.FeaturesEventDto.IsFeatureAvailable("Win Lines"),
                new DispatchEventAction(
                    this.GameEnvironment.SlotEventDispatcher, 
                    new SimpleEventWithId("CheckBoosterEnd"), 
                    true));

            return actionBuilder.Build();
        }

        /// <summary>
        /// Handles the win-lines case; with Win Lines available the hook above adds nothing, so the
        /// event is not dispatched twice.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            ICompositeActionBuilder actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(this.FeaturesEventDto);
            actionBuilder
                .AddIfFeatureAvailable("Win Lines", 
                    new DispatchEventAction(
                        this.GameEnvironment.SlotEventDispatcher, 
                        new SimpleEventWithId("CheckBoosterEnd"), 
                        true));

            return actionBuilder.Build();
        }
    }
}
