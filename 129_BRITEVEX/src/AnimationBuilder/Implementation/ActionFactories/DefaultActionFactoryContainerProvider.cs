/*
 * Builds a container in which every factory that needs scene objects shares one resource provider.
 * The base class reduces the inputs to that provider under the name DefaultResourceProvider. The
 * event and reel-engine slots get empty implementations whose methods all throw, so animations
 * built from this container cannot create event or reel actions. Image, Scale and Draw are not
 * passed, so the container supplies its stubs for them.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories.State;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories.Text;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    public class DefaultActionFactoryContainerProvider : ActionFactoryContainerProviderBase {
        /// <summary>
        /// Optional and may be null; it is handed unchanged to each WheelActionFactory this
        /// provider creates.
        /// </summary>
        private readonly IDictionary<string, ISectorWheelRotationAnimationFactory> _sectorWheelRotationAnimationProviders;

        public DefaultActionFactoryContainerProvider(
            IDictionary<string, ISectorWheelRotationAnimationFactory> sectorWheelRotationAnimationProviders = null) {
            _sectorWheelRotationAnimationProviders = sectorWheelRotationAnimationProviders;
        }

        public override IActionFactoryContainer GetActionFactoryContainer(
            List<IResourceProvider> resourceProviders, Dictionary<string, ObjectPath> resourceIdMapping) {
            // With several providers or a mapping, this is a new composite on every call, so
            // separate containers do not share one composite instance.
            IResourceProvider resourceProvider =
                GetResourceProvider("DefaultResourceProvider", resourceProviders, resourceIdMapping);

            // Arguments follow the ActionFactoryContainer constructor's positional order, which is
            // not the order of its properties.
            return new ActionFactoryContainer(
                new GeneralActionFactory(resourceProvider),
                new EmptyEventDispatcherActionFactory(),
                new GroupActionFactory(),
                new PositionActionFactory(resourceProvider),
                new SoundActionFactory(resourceProvider, null),
                new StateActionFactory(resourceProvider),
                new TextActionFactory(resourceProvider),
                new EmptyReelEngineActionFactory(),
                new MoveActionFactory(resourceProvider),
                new RotationActionFactory(resourceProvider),
                new HierarchyActionFactory(resourceProvider),
                new ButtonActionFactory(resourceProvider),
                new WheelActionFactory(resourceProvider,
                    _sectorWheelRotationAnimationProviders),
                new ProgressBarActionFactory(resourceProvider),
                new RenderTargetActionFactory(resourceProvider)
            );
        }
    }
}
