/*
 * Ends Smokin Rapid free spins on top of the rapid chili free-spins component.
 * BuildEndFreeSpinToIdle replaces the inherited end-of-free-spins sequence without calling it. The
 * transition to idle then consists only of re-enabling the GameMania meter and fetching its
 * post-free-spins progression. Both sets are skipped when the event data lacks "GameManiaFeature",
 * which leaves an empty series.
 */
namespace BRITEVEX.Machines.Games.Game489.Animations
{
    using global::EventBus;

    using Monosyne.Actions.Interval;

    using Machines.Games.Game447.Slot.AnimationComponents;
    using Machines.Slots;
    using Machines.Slots.Games.Common.Actions;
    using Machines.Slots.Games.Common.ReelActions;
    using Machines.Slots.Games.Common.AnimationPlayer;
    using Machines.Slots.Games.Common.Actions.Builders;
    using Machines.SlotEngine.ArtEngine.Core;
    
    public class SmokinRapidFreeSpinsAnimationComponent : RapidChiliFreeSpinsAnimationComponent
    {
        private readonly IEventBusService _eventBusService;

        public SmokinRapidFreeSpinsAnimationComponent(
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusService eventBusService,
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            ArtEngineComponent artMainEngine = null) :
            base(animationPlayerComponent, eventBusService, machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _eventBusService = eventBusService;
        }

        protected override AbstractIntervalAction BuildEndFreeSpinToIdle()
        {
            // Steps run in series, so the meter is enabled before its progression is requested.
            ICompositeActionBuilder rootActions = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            rootActions.AddSetIfFeatureAvailable("GameManiaFeature", "EnableGameManiaMeter");
            rootActions.AddSetIfFeatureAvailable("GameManiaFeature", "GetGameManiaMeterProgressionAfterFS");

            return rootActions.Build();
        }
    }
}
