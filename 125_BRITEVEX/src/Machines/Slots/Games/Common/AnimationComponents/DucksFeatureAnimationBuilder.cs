/*
 * Drives the ducks animation by asking a separate "Carts" component, over the event bus, to do the
 * work, and pausing the action series until it reports back. Each of the two WaitAction fields
 * acts as a gate: a build method sets its Skip to false, the series publishes a request event, and
 * the series then stalls on the gate until the matching "finished" subscription sets Skip to true.
 * Both methods reuse the same two gate instances, so building a second action of the same kind
 * resets the gate the first one is waiting on.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using EventBus;
using EventBus.Extensions;
using ReelsEngine.BaseGame;
using Monosyne.Actions;

namespace BRITEVEX.Machines.Slots.Games.Common.AnimationComponents
{
    public class DucksFeatureAnimationBuilder
    {
        /// <summary>
        /// Gate for BuildDuckMoveAction; it is released by "CartsItemsAnimationFinished".
        /// </summary>
        private readonly WaitAction _ducksSpinAnimationAction;
        /// <summary>
        /// Gate for BuildChangeModeAction; it is released by "CartsChangeModeFinished".
        /// </summary>
        private readonly WaitAction _ducksChangeModeWaitAction;

        private readonly IEventBusService _eventBusService;

        public DucksFeatureAnimationBuilder(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;

            _ducksSpinAnimationAction = new WaitAction();
            _ducksChangeModeWaitAction = new WaitAction();

            // The subscriptions live as long as the event bus holds them, so a finished event that
            // arrives before a build only sets Skip early, and the next build clears it again.
            _eventBusService.SubscribeSimple("BRITEVEX.Carts", "CartsChangeModeFinished",
                () => { _ducksChangeModeWaitAction.Skip = true; });
            _eventBusService.SubscribeSimple("BRITEVEX.Carts", "CartsItemsAnimationFinished",
                () => { _ducksSpinAnimationAction.Skip = true; });
        }

        public AbstractIntervalAction BuildChangeModeAction(AbstractIntervalAction disablePanelAction,
            AbstractIntervalAction enablePanelAction, FeaturesEventDto featuresEventDto)
        {
            // Clear the gate first; otherwise a finished event from an earlier run would let this
            // wait pass at once.
            _ducksChangeModeWaitAction.Skip = false;

            var seriesBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(featuresEventDto);
            // The panel is disabled right after the request is published, stays disabled while the
            // wait runs, and is re-enabled only after the Carts side signals completion.
            seriesBuilder.Add(new FuncIntervalAction(() => { _eventBusService.PublishSimple("BRITEVEX.Carts", "CartsChangeMode"); },
                true));
            seriesBuilder.Add(disablePanelAction);
            seriesBuilder.Add(_ducksChangeModeWaitAction);
            seriesBuilder.Add(enablePanelAction);

            return seriesBuilder.Build();
        }

        public AbstractIntervalAction BuildDuckMoveAction(FeaturesEventDto featuresEventDto)
        {
            // Same reset as in BuildChangeModeAction, here for the spin gate.
            _ducksSpinAnimationAction.Skip = false;

            var sequenceBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(featuresEventDto);
            sequenceBuilder.Add(new FuncIntervalAction(
                () => { _eventBusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted"); }, true));
            sequenceBuilder.Add(_ducksSpinAnimationAction);

            return sequenceBuilder.Build();
        }
    }
}
