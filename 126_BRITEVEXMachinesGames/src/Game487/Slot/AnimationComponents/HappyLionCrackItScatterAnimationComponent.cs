/*
 * Builds the scatter animation sequences, adding nudging-wild and coins-grab steps around the
 * data-driven scatter base component. Once the reels stop, the nudging wild show set is added and,
 * when coins grab is present, the bottom panel is disabled. Before the win lines it requests the
 * postponed mega win popup, plays the coins grab intro and enables the panel again.
 */
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.Games.Game487.Slot.AnimationComponents
{
    public class HappyLionCrackItScatterAnimationComponent : DataDrivenScatterAnimationComponent
    {
        private readonly IEventBusService _eventBusService;

        public HappyLionCrackItScatterAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            IEventBusService eventBusService, ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _eventBusService = eventBusService;
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // Unlike the coins grab steps, this adds the nudging wild show set with no
            // feature-availability check.
            builder.Add(FeaturesEventDto.GetAnimationsById("NudgingWildFeature", "Show Set"));

            if (FeaturesEventDto.IsFeatureAvailable("CoinsGrabFeature"))
            {
                // Paired with the enable step in GetFeatureAnimationBeforeWinLines, so the panel
                // stays disabled only between reels stopping and the coins grab intro.
                builder.Add(DisableBottomPanelByFeatureId(_eventBusService, "CoinsGrabFeature"));
            }
            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.Add(new FuncIntervalAction(() => _eventBusService.PublishSimple("MegaWinPopup", "ShowPostponedMegaWinPopupEvent")));
            builder.AddSetIfFeatureAvailable("CoinsGrabFeature", "Intro Set");
            if (FeaturesEventDto.IsFeatureAvailable("CoinsGrabFeature"))
            {
                builder.Add(EnableBottomPanelByFeatureId(_eventBusService, "CoinsGrabFeature"));
            }

            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            // Replaces the base animation during the general win lines with nothing.
            return new EmptyIntervalAction();
        }
    }
}
