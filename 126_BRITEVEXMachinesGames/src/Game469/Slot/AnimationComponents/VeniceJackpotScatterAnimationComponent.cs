/*
 * Adds to the cash-slot scatter animations a step before win lines that plays the expanding wild
 * start set between a bottom panel disable and enable. It plays nothing during general win lines.
 */
namespace BRITEVEX.Machines.Games.Game469.Slot.AnimationComponents
{
    using Core.Controllers.Infra.Events;
    using Slots.Games.Common.Actions.Builders;
    using Slots.Games.Common.ReelActions;
    using Slots.Games.Common.CashSlotComponents.AnimationComponents;
    using global::Monosyne.Actions;
    using global::Monosyne.Actions.Interval;

    public class VeniceJackpotScatterAnimationComponent : CashSlotScatterAnimationComponent
    {
        public VeniceJackpotScatterAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : base(machinesEventAggregator,
                  reelsAnimationBuilderComponent)
        {
        }

        /// <summary>
        /// Unlike the regular-spin component, nothing is checked here: the expanding wild start set
        /// is always requested, and the panel is disabled before it and re-enabled after it.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var builder = SeriesActionBuilder.CreateActionBuilder();

            builder.Add
            (
                new SeriesAction
                (
                    GetDisableBottomPanelAction(),
                    FeaturesEventDto.GetAnimationById(FeatureIds.ExpandingWild, SetIds.StartSet),
                    GetEnableBottomPanelAction()
                )
            );

            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
            => new EmptyIntervalAction();
    }
}
