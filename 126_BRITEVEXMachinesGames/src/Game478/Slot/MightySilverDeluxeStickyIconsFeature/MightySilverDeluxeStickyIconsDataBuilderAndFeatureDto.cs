/*
 * Carries the sticky icons of the current server response into the feature as one object. That
 * object serves as both the model DTO and the view DTO, so the view step is only a cast of the
 * model.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game478.Slot.MightySilverDeluxeStickyIconsFeature
{
    public class MightySilverDeluxeStickyIconDataBuilder : FeatureDataBuilderBase
    {
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            return new MightySilverDeluxeStickyIconInfo(featureContext.CurrentResponse.StickyIcons.StickyIcons);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            return (MightySilverDeluxeStickyIconInfo)featureModelDto;
        }
    }

    public class MightySilverDeluxeStickyIconInfo : IFeatureModelDto,
        IFeatureViewDto
    {
        public readonly List<ReelLinePositionIconInfo> StickyIcons;

        public MightySilverDeluxeStickyIconInfo(IEnumerable<ReelLinePositionIconInfo> stickyIcons)
        {
            // ToList copies the positions into a new list, so later changes to the source sequence
            // do not reach this DTO.
            StickyIcons = stickyIcons.ToList();
        }
    }
}
