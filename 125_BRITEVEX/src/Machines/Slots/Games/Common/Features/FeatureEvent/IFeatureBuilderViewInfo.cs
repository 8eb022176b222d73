/*
 * Gives access to the current and previous feature view DTOs and resolves resource references by
 * path.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent
{
    public interface IFeatureBuilderViewInfo
    {
        IFeatureViewDto CurrentFeatureViewDto { get; }
        IFeatureViewDto PreviousFeatureViewDto { get; }
        
        ResourceReference GetResourceReferenceByPath(string resourcePath);
        /// <summary>
        /// Array form of the single-reference lookup above, for the same kind of path.
        /// </summary>
        ResourceReference[] GetAllResourceReferencesByPath(string resourcePath);
    }
}
