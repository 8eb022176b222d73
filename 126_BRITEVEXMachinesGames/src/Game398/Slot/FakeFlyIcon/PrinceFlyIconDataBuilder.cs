/*
 * Extends the base fly-icon data with the list of fly icons that no pin move starts from. It reads
 * the MOVING_ICON trigger with id 0 and win type PinMove from the current response. It then
 * compares each fly icon's Position with every move's fromPosition and keeps the unmatched icons
 * as ReplaceIconInfos, which the action source redraws on the reels.
 */
using System.Collections.Generic;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game398.Slot.FakeFlyIcon
{
    internal class PrinceFlyIconDataBuilder : FlyIconDataBuilder
    {
        public PrinceFlyIconDataBuilder(int[] iconIds, IReelLineIconInfoProvider reelLineIconInfoProvider) 
            : base(iconIds, reelLineIconInfoProvider)
        {
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var dto = (FlyIconModelDto) base.CustomCalculateModelDto(featureContext);
            
            var trigger = featureContext.CurrentResponse.FeaturesTrigger
                .ByTriggerType("MOVING_ICON")
                .ByTriggerIds(new[] { 0 })
                .ByWinType(FeaturesType.PinMove);
            
            var moveIconInfos = trigger.GetMoveIconValues();

            var replacedIcons = new List<ReelLinePositionIconInfo>();
            
            foreach (var dtoInfo in dto.FlyIconInfos)
            {
                var isReplaced = false;
                
                foreach (var moveIconInfo in moveIconInfos)
                {
                    // Example: fly icons at positions 3 and 7 with one move from 3 leave only the
                    // icon at 7 in the list; with no moves, every fly icon is kept.
                    if (dtoInfo.Position == moveIconInfo.fromPosition)
                        isReplaced = true;
                }
                
                if (!isReplaced)
                    replacedIcons.Add(dtoInfo);
            }

            return new PrinceFlyIconModelDto(dto.FlyIconInfos, replacedIcons);
        }
    }
}
