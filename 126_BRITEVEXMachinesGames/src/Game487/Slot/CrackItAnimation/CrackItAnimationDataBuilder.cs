/*
 * Builds the feature's data: the model DTO is generated by BorderSequenceGenerator from the
 * response context. The view DTO is the same object cast to IFeatureViewDto, which throws if the
 * model does not implement that interface.
 */
using BRITEVEX.Machines.Games.Game487.Slot.CrackItAnimation.Helpers;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game487.Slot.CrackItAnimation
{
    public class CrackItAnimationDataBuilder : FeatureDataBuilderBase
    {
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var borderSequence = new BorderSequenceGenerator();

            return borderSequence.GenerateBorderSequence(featureContext);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            return (IFeatureViewDto)featureModelDto;
        }
    }
}
