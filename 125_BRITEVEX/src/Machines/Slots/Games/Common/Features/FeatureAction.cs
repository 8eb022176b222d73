/*
 * Callback type that takes one feature model object and returns nothing.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.Features
{
    public delegate void FeatureAction(IFeatureModelDto featureModelDto);
}
