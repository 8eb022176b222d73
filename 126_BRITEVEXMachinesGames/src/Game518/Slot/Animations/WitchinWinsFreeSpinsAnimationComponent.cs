/*
 * Builds the free-spin animation sequence for game 518 on top of the data-driven free spins
 * component. Before the general win lines it publishes the postponed mega win popup event and then
 * runs the base animation. During the win lines it waits a configured delay and then plays the
 * wild icons animation. AddConfiguration must be called before the win-line animation is built,
 * because the delay is read from _configuration.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.Games.Game518.Slot.Animations
{
    public class WitchinWinsFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        private readonly IEventBusService _eventBusService;

        /// <summary>
        /// Set only through AddConfiguration, not the constructor, so it stays null until that
        /// call.
        /// </summary>
        private ISlotComponents518Configuration _configuration;

        public WitchinWinsFreeSpinsAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            IEventBusService eventBusService,
            ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _eventBusService = eventBusService;
        }

        public void AddConfiguration(ISlotComponents518Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeGeneralWinLines()
        {
            IActionBuilder builder = SeriesActionBuilder.CreateActionBuilder();
            // Queued first in the series so the popup event is published before the base animation
            // starts.
            builder.Add(new FuncIntervalAction(() =>
            {
                _eventBusService.PublishSimple("MegaWinPopup", "ShowPostponedMegaWinPopupEvent");
            }, true));
            builder.Add(base.GetFeatureAnimationBeforeGeneralWinLines());
            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            return new SeriesAction(
                new DelayAction((float)_configuration.DelayBeforeWildAnimation),
                GetWildIconsAnimation());
        }

        /// <summary>
        /// Plays the icon animation Play set and the draw id Replace set in parallel, then the Stop
        /// set once both have finished; each set is added only when its feature is available in
        /// FeaturesEventDto.
        /// </summary>
        public AbstractIntervalAction GetWildIconsAnimation()
        {
            ICompositeActionBuilder result = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            builder.AddSetIfFeatureAvailable("IconAnimationFeature", "Play Set");
            builder.AddSetIfFeatureAvailable("IconsDrawIdChangeFeature", "Replace Set");
            result.AppendBuilder(builder);
            result.AddSetIfFeatureAvailable("IconAnimationFeature", "Stop Set");
            return result.Build();
        }
    }
}
