/*
 * Fly-icon model that also carries ReplaceIconInfos, the fly icons whose reel cells the
 * change-icons step redraws; PrinceFlyIconDataBuilder fills it, and the action source reads it
 * after a cast.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Games.Game398.Slot.FakeFlyIcon
{
    internal class PrinceFlyIconModelDto : FlyIconModelDto
    {
        public readonly IReadOnlyList<ReelLinePositionIconInfo> ReplaceIconInfos;
        
        public PrinceFlyIconModelDto(
            IReadOnlyList<ReelLinePositionIconInfo> flyIconInfos,
            IReadOnlyList<ReelLinePositionIconInfo> replaceIconInfos) 
            : base(flyIconInfos)
        {
            ReplaceIconInfos = replaceIconInfos;
        }
    }
}
