/*
 * Searches a given list of resource references by path, returning either one reference or an array
 * of all references for that path.
 */
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Features
{
    public interface IFeatureBuilderResource
    {
        ResourceReference GetResourceReferenceByPath(List<ResourceReference> resourceReferencesList, string resourcePath);
        ResourceReference[] GetAllResourceReferencesByPath(List<ResourceReference> resourceReferencesList, string resourcePath);
    }
}
