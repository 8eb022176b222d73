/*
 * Builds the action factory container for the wheel bonus animations. The constructor passes every
 * argument to the base provider and keeps its own copies for later use. GetActionFactoryContainer
 * asks the base for the resource provider named "BonusGameDefaultResourceProvider" from the given
 * providers and id mapping, then creates eighteen action factories. All but the event bus, group
 * and empty reel engine factories take that resource provider, and the text actions use
 * SweetToothTextActionFactory.
 */
using System.Collections.Generic;
using BonusGame.Common.ActionFactory.TextAction;
using EventBus;
using SF.Common.Network;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories.State;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.SweetToothFactoryWheel.BonusGameContainer.TextActionFactory;

namespace BRITEVEX.SweetToothFactoryWheel.BonusGameContainer.ActionFactoryContainerProvider
{
    /// <summary>
    /// Subclasses the shared bonus game provider so that the container it returns can include the
    /// wheel's own text action factory.
    /// </summary>
    public class SweetToothBonusGameActionFactoryContainerProvider : BonusGameActionFactoryContainerProvider
    {
        /// <summary>
        /// These fields repeat what the base constructor receives, because
        /// GetActionFactoryContainer below reads them directly.
        /// </summary>
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly string _eventBusTopic;
        private readonly IDictionary<string, ISectorWheelRotationAnimationFactory> _sectorWheelRotationAnimationProviders;
        private readonly IWebImageLoader _webImageLoader;
        private readonly IGamerSettings _gamerSettings;

        /// <summary>
        /// Only the publisher is required; the topic defaults to "BRITEVEX.BonusGame", and the
        /// other optional arguments stay null unless given and reach the factories as null.
        /// </summary>
        public SweetToothBonusGameActionFactoryContainerProvider(IEventBusPublisher eventBusPublisher,
            IDictionary<string, ISectorWheelRotationAnimationFactory> sectorWheelRotationAnimationProviders = null,
            string eventBusTopic = "BRITEVEX.BonusGame", IWebImageLoader webImageLoader = null,
            IGamerSettings gamerSettings = null) : base(eventBusPublisher, sectorWheelRotationAnimationProviders,
            eventBusTopic, webImageLoader, gamerSettings)
        {
            _eventBusPublisher = eventBusPublisher;
            _webImageLoader = webImageLoader;
            _gamerSettings = gamerSettings;
            _sectorWheelRotationAnimationProviders = sectorWheelRotationAnimationProviders;
            _eventBusTopic = eventBusTopic;
        }

        /// <summary>
        /// Every factory except the event bus, group and empty reel engine factories uses the same
        /// resource provider, so object ids in the animations resolve through one id mapping.
        /// </summary>
        public override IActionFactoryContainer GetActionFactoryContainer(List<IResourceProvider> resourceProviders, Dictionary<string, ObjectPath> resourceIdMapping)
        {
            // The provider is picked by this name from the list passed in, together with the
            // mapping.
            var bonusGameDefaultResourceProvider = GetResourceProvider("BonusGameDefaultResourceProvider", resourceProviders, resourceIdMapping);


            // The sound factory receives the gamer settings, the wheel factory receives the
            // rotation animation providers, the image factory receives the web image loader, and
            // the event bus factory receives the topic and publisher.
            return new ActionFactoryContainer(
                new GeneralActionFactory(bonusGameDefaultResourceProvider),
                new EventBusEventActionFactory(_eventBusTopic, _eventBusPublisher),
                new GroupActionFactory(),
                new PositionActionFactory(bonusGameDefaultResourceProvider),
                new SoundActionFactory(bonusGameDefaultResourceProvider, _gamerSettings),
                new StateActionFactory(bonusGameDefaultResourceProvider),
                new SweetToothTextActionFactory(bonusGameDefaultResourceProvider),
                new EmptyReelEngineActionFactory(),
                new MoveActionFactory(bonusGameDefaultResourceProvider),
                new RotationActionFactory(bonusGameDefaultResourceProvider),
                new HierarchyActionFactory(bonusGameDefaultResourceProvider),
                new ButtonActionFactory(bonusGameDefaultResourceProvider),
                new WheelActionFactory(bonusGameDefaultResourceProvider, _sectorWheelRotationAnimationProviders),
                new ProgressBarActionFactory(bonusGameDefaultResourceProvider),
                new RenderTargetActionFactory(bonusGameDefaultResourceProvider),
                new ImageActionFactory(bonusGameDefaultResourceProvider, _webImageLoader),
                new ScaleActionFactory(bonusGameDefaultResourceProvider),
                new DrawActionFactory(bonusGameDefaultResourceProvider)
            );
        }
    }
}
