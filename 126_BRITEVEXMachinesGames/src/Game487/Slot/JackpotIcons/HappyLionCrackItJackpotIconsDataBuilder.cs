/*
 * Builds the jackpot-icons feature data. The model is a JackpotIconsDto holding the current
 * response's icons whose ids are in the jackpot icon id list, and the view reuses that same
 * object.
 */
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.Statistic;

namespace BRITEVEX.Machines.Games.Game487.Slot.JackpotIcons
{
    public class HappyLionCrackItJackpotIconsDataBuilder : FeatureDataBuilderBase
    {
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var jackpotIconsModelDto = new JackpotIconsDto(
                featureContext.CurrentResponse.Icons.Where(i => HappyLionCrackItConstants.JackpotIconsIds.Contains(i.IconId)));
            return jackpotIconsModelDto;
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // A model of any other type throws InvalidCastException here.
            return (IFeatureViewDto)featureModelDto;
        }
    }
}
