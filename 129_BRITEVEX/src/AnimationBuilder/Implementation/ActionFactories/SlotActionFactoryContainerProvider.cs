/*
 * Builds the action factory container for the slot scene. The base GetResourceProvider picks the
 * resource provider registered as "SlotResourceProvider" using the given id mapping. That single
 * provider is handed to every factory that needs resources, alongside the slot event dispatcher,
 * event bus publisher, reel engine and reel position provider supplied to the constructor.
 */
using System.Collections.Generic;
using EventBus;
using BRITEVEX.AnimationBuilder.Contracts;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories.Text;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories.State;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    public class SlotActionFactoryContainerProvider : ActionFactoryContainerProviderBase
    {
        /// <summary>
        /// This name selects which of the passed resource providers the factories get.
        /// </summary>
        private const string RESOURCE_PROVIDER_NAME = "SlotResourceProvider";
        /// <summary>
        /// This name is given to the event bus action factory that is wrapped by the slot event
        /// dispatcher factory.
        /// </summary>
        private const string EVENT_BUS_DISPATCHER_NAME = "InternalSlot";

        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly ISlotEventDispatcher _slotEventDispatcher;
        private readonly IPositionOnReelsProvider _positionOnReelsProvider;
        private readonly IReelEngine _reelEngine;
        private readonly IDictionary<string, ISectorWheelRotationAnimationFactory> _sectorWheelRotationAnimationProviders;

        /// <summary>
        /// Nothing here is null-checked. The dependency checks happen only when
        /// GetActionFactoryContainer builds factories that reject null, such as
        /// ReelEngineActionFactory. The wheel dictionary defaults to null and is passed to
        /// WheelActionFactory as it is.
        /// </summary>
        public SlotActionFactoryContainerProvider(
            IEventBusPublisher eventBusPublisher,
            ISlotEventDispatcher slotEventDispatcher,
            IPositionOnReelsProvider positionOnReelsProvider,
            IReelEngine reelEngine,
            IDictionary<string, ISectorWheelRotationAnimationFactory> sectorWheelRotationAnimationProviders = null)
        {
            _eventBusPublisher = eventBusPublisher;
            _slotEventDispatcher = slotEventDispatcher;
            _positionOnReelsProvider = positionOnReelsProvider;
            _reelEngine = reelEngine;
            _sectorWheelRotationAnimationProviders = sectorWheelRotationAnimationProviders;
        }

        /// <summary>
        /// Each call creates a new set of factory instances, so no factory state is shared between
        /// containers.
        /// </summary>
        public override IActionFactoryContainer GetActionFactoryContainer(List<IResourceProvider> resourceProviders, Dictionary<string, ObjectPath> resourceIdMapping)
        {
            var resourceProvider = GetResourceProvider(RESOURCE_PROVIDER_NAME, resourceProviders, resourceIdMapping);

            // The arguments are positional, so their order must match the ActionFactoryContainer
            // constructor. GroupActionFactory gets no resource provider, SoundActionFactory gets
            // null as its second argument, and the last three slots are left null.
            return new ActionFactoryContainer(
                new GeneralActionFactory(resourceProvider),
                new SlotEventDispatcherActionFactory(_slotEventDispatcher,
                    new EventBusEventActionFactory(EVENT_BUS_DISPATCHER_NAME, _eventBusPublisher)),
                new GroupActionFactory(),
                new PositionActionFactory(resourceProvider),
                new SoundActionFactory(resourceProvider, null),
                new StateActionFactory(resourceProvider),
                new TextActionFactory(resourceProvider),
                new ReelEngineActionFactory(resourceProvider, _reelEngine, _positionOnReelsProvider),
                new MoveActionFactory(resourceProvider),
                new RotationActionFactory(resourceProvider),
                new HierarchyActionFactory(resourceProvider),
                new ButtonActionFactory(resourceProvider),
                new WheelActionFactory(resourceProvider, _sectorWheelRotationAnimationProviders),
                new ProgressBarActionFactory(resourceProvider),
                new RenderTargetActionFactory(resourceProvider),
                null,
                null,
                null);
        }
    }
}
