/*
 * Builds the action-factory container that the one-click mini games use to turn animation builder
 * calls into runnable actions. The constructor keeps an event bus publisher and a wheel-rotation
 * factory dictionary. Each GetActionFactoryContainer call resolves the named resource provider and
 * creates fresh factories around it, so every container gets its own factory instances while the
 * publisher and the wheel dictionary are shared between them.
 */
using System.Collections.Generic;
using EventBus;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories.State;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories.Text;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.Contracts.Settings;

namespace OneClickMiniGame.MiniGameContainers.Common
{
    public class OneClickMiniGameActionFactoryContainerProvider : ActionFactoryContainerProviderBase
    {
        private readonly IEventBusPublisher _eventBusPublisher;
        /// <summary>
        /// Keyed by wheel object id and handed to the wheel factory, so Wheel.Start and Wheel.Stop
        /// calls can find the rotation settings for the wheel they name.
        /// </summary>
        private readonly IDictionary<string, ISectorWheelRotationAnimationFactory> _sectorWheelRotationAnimationProviders;

        public OneClickMiniGameActionFactoryContainerProvider(
            IEventBusPublisher eventBusPublisher,
            IDictionary<string, ISectorWheelRotationAnimationFactory> sectorWheelRotationAnimationProviders
            )
        {
            _eventBusPublisher = eventBusPublisher;
            _sectorWheelRotationAnimationProviders = sectorWheelRotationAnimationProviders;
        }

        public override IActionFactoryContainer GetActionFactoryContainer(
            List<IResourceProvider> resourceProviders,
            Dictionary<string, ObjectPath> resourceIdMapping)
        {
            // The provider returned for this name is shared by every resource-based factory
            // created below, so all of them address scene objects through the same id mapping.
            var resourceProvider = GetResourceProvider("OneClickMiniGameResourceProvider", resourceProviders, resourceIdMapping);
            return new ActionFactoryContainer(
                new GeneralActionFactory(resourceProvider),
                new EventBusEventActionFactory("BRITEVEX.MiniGameService", _eventBusPublisher),
                new GroupActionFactory(),
                new PositionActionFactory(resourceProvider),
                new SoundActionFactory(resourceProvider, (IGamerSettings) null),
                new StateActionFactory(resourceProvider),
                new TextActionFactory(resourceProvider),
                new EmptyReelEngineActionFactory(),
                new MoveActionFactory(resourceProvider),
                new RotationActionFactory(resourceProvider),
                new HierarchyActionFactory(resourceProvider),
                new ButtonActionFactory(resourceProvider),
                new WheelActionFactory(resourceProvider, _sectorWheelRotationAnimationProviders),
                new ProgressBarActionFactory(resourceProvider),
                new RenderTargetActionFactory(resourceProvider),
                null,
                null,
                null
            );
        }
    }
}
