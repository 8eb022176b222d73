/*
 * Empty type serving as both the model and the view data of Precog.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;

// ReSharper disable once CheckNamespace

namespace BRITEVEX.Machines.Games.Game518.Slot.Precog
{
    public class PrecogFeatureDto : IFeatureModelDto, IFeatureViewDto
    {
    }
}
