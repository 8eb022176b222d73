/*
 * Base for providers that build an action factory container from a list of resource providers and
 * an optional id mapping. Subclasses implement GetActionFactoryContainer and can call
 * GetResourceProvider to reduce those inputs to the single provider that the factories take.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    public abstract class ActionFactoryContainerProviderBase : IActionFactoryContainerProvider
    {
        public abstract IActionFactoryContainer GetActionFactoryContainer(List<IResourceProvider> resourceProviders,
            Dictionary<string, ObjectPath> resourceIdMapping);

        protected IResourceProvider GetResourceProvider(string name, List<IResourceProvider> resourceProviders,
            Dictionary<string, ObjectPath> resourceIdMapping)
        {
            IResourceProvider resourceProvider;
            // Exactly one provider with no mapping is used directly. Any other case, including an
            // empty list or a non-null mapping, is wrapped in a MappedCompositeResourceProvider
            // under the given name. A null list throws a NullReferenceException at Count.
            if (resourceProviders.Count == 1 && resourceIdMapping == null)
            {
                resourceProvider = resourceProviders[0];
            }
            else
            {
                resourceProvider = new MappedCompositeResourceProvider(name, resourceProviders, resourceIdMapping);
            }
            return resourceProvider;
        }
    }
}
