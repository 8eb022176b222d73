/*
 * Produces an action factory container from a list of resource providers and a map from resource
 * ids to ObjectPath values, the sources its factories are to work with.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
    public interface IActionFactoryContainerProvider
    {
        IActionFactoryContainer GetActionFactoryContainer(List<IResourceProvider> resourceProviders,
	        Dictionary<string, ObjectPath> resourceIdMapping);
    }
}
