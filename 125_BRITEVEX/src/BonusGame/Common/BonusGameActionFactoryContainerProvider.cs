/*
 * Supplies the animation builder with the action factories used by bonus games.
 * GetActionFactoryContainer looks up the resource provider named
 * "BonusGameDefaultResourceProvider" through the base-class helper and hands that one provider to
 * each factory that takes one. The event-bus factory gets the stored topic and publisher instead,
 * and the group and empty reel-engine factories take no arguments. Optional constructor
 * dependencies are forwarded unchanged, so a null image loader, gamer settings or wheel-provider
 * dictionary reaches the image, sound or wheel factory as null.
 */
using EventBus;
using EventBus.Events.Data;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories.State;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories.Text;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using System.Collections.Generic;
using JetBrains.Annotations;
using BRITEVEX.Contracts.Settings;
using SF.Common.Network;

namespace BRITEVEX.BonusGame.Common
{
    public class BonusGameActionFactoryContainerProvider : ActionFactoryContainerProviderBase
    {
        private readonly IEventBusPublisher _eventBusPublisher;
        /// <summary>
        /// Passed, together with the publisher, to the EventBusEventActionFactory.
        /// </summary>
        private readonly string _eventBusTopic;
        private readonly IDictionary<string, ISectorWheelRotationAnimationFactory> _sectorWheelRotationAnimationProviders;
        private readonly IWebImageLoader _webImageLoader;
        private readonly IGamerSettings _gamerSettings;

        /// <summary>
        /// The event bus topic defaults to "BRITEVEX.BonusGame"; the wheel providers, image loader
        /// and gamer settings may stay null.
        /// </summary>
        [PublicAPI] 
        public BonusGameActionFactoryContainerProvider(IEventBusPublisher eventBusPublisher, 
            IDictionary<string, ISectorWheelRotationAnimationFactory> sectorWheelRotationAnimationProviders = null, 
            string eventBusTopic = "BRITEVEX.BonusGame",
            IWebImageLoader webImageLoader = null,
            IGamerSettings gamerSettings = null)
        {
            _eventBusPublisher = eventBusPublisher;
            _webImageLoader = webImageLoader;
            _gamerSettings = gamerSettings;
            _sectorWheelRotationAnimationProviders = sectorWheelRotationAnimationProviders;
            _eventBusTopic = eventBusTopic;
        }

        /// <summary>
        /// Each call builds a new container and new factory instances. Only the constructor
        /// dependencies are shared between calls.
        /// </summary>
        public override IActionFactoryContainer GetActionFactoryContainer(List<IResourceProvider> resourceProviders, Dictionary<string, ObjectPath> resourceIdMapping)
        {
            // The provider name is fixed, and the mapping is passed to the base lookup along with
            // the list of providers.
            var bonusGameResourceProvider = GetResourceProvider("BonusGameDefaultResourceProvider", resourceProviders, resourceIdMapping);
            return new ActionFactoryContainer(
                new GeneralActionFactory(bonusGameResourceProvider),
                new EventBusEventActionFactory(_eventBusTopic, _eventBusPublisher),
                new GroupActionFactory(),
                new PositionActionFactory(bonusGameResourceProvider),
                new SoundActionFactory(bonusGameResourceProvider, _gamerSettings),
                new StateActionFactory(bonusGameResourceProvider),
                new TextActionFactory(bonusGameResourceProvider),
                new EmptyReelEngineActionFactory(),
                new MoveActionFactory(bonusGameResourceProvider),
                new RotationActionFactory(bonusGameResourceProvider),
                new HierarchyActionFactory(bonusGameResourceProvider),
                new ButtonActionFactory(bonusGameResourceProvider),
                new WheelActionFactory(bonusGameResourceProvider,_sectorWheelRotationAnimationProviders),
                new ProgressBarActionFactory(bonusGameResourceProvider),
                new RenderTargetActionFactory(bonusGameResourceProvider),
                new ImageActionFactory(bonusGameResourceProvider, _webImageLoader),
                new ScaleActionFactory(bonusGameResourceProvider), 
                new DrawActionFactory(bonusGameResourceProvider)
                );
        }
    }
}
