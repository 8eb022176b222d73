/*
 * Read-only id, availability flag and feature model DTO, exposed as properties with no setters.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent
{
    public interface IFeatureBuilderGeneralInfo
    {
        string Id { get; }
        bool IsAvailable { get; }
        IFeatureModelDto FeatureModelDto { get; }
    }
}
