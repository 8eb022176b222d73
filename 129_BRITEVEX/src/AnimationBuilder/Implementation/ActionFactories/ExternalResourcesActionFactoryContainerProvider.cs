/*
 * Wraps another container provider and adds a fixed set of external resource providers to every
 * request. Each call appends the external providers after the caller's list and delegates to the
 * wrapped provider, so factories built downstream can also find objects that only the external
 * providers hold.
 */
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    public class ExternalResourcesActionFactoryContainerProvider : IActionFactoryContainerProvider {
        private readonly List<IResourceProvider> _externalResourceProviders;
        private readonly IActionFactoryContainerProvider _actionFactoryContainerProvider;

        public ExternalResourcesActionFactoryContainerProvider(List<IResourceProvider> externalResourceProviders,
            IActionFactoryContainerProvider actionFactoryContainerProvider) {
            _externalResourceProviders = externalResourceProviders;
            _actionFactoryContainerProvider = actionFactoryContainerProvider;
        }

        public IActionFactoryContainer GetActionFactoryContainer(
            List<IResourceProvider> resourceProviders, Dictionary<string, ObjectPath> resourceIdMapping) {
            // The caller's providers come first, then the external ones. Concat throws if either
            // list is null. With a base-derived inner provider, any non-empty external list makes
            // the count exceed one, so a composite provider is always built.
            var result = _actionFactoryContainerProvider.GetActionFactoryContainer(
                resourceProviders.Concat(_externalResourceProviders).ToList(), resourceIdMapping);

            return result;
        }
    }
}
