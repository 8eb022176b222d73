/*
 * Empty marker object that serves as both the model and the view data.
 */
#region <<Compiler directives>>

using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;

#endregion

namespace BRITEVEX.Machines.Games.Game487.Slot.WildsAdded
{
    public class HappyLionWildsAddedDto : IFeatureModelDto, IFeatureViewDto
    {
    }
}
