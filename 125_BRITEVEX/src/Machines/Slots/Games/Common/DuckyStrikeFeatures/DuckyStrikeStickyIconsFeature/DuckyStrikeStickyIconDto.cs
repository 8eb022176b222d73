/*
 * Holds the sticky icon positions for one response: the current icons, the ones added this spin,
 * and those carried from the previous response. It serves as both model and view DTO.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Common.DuckyStrikeFeatures.DuckyStrikeStickyIconsFeature
{
    public class DuckyStrikeStickyIconDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly List<ReelLinePositionIconInfo> StickyIcons;
        public readonly List<ReelLinePositionIconInfo> NewStickyIcons;
        public readonly List<ReelLinePositionIconInfo> PreviousStickyIcons;

        public DuckyStrikeStickyIconDto(IEnumerable<ReelLinePositionIconInfo> stickyIcons,
            IEnumerable<ReelLinePositionIconInfo> newStickyIcons,
            IEnumerable<ReelLinePositionIconInfo> previousStickyIcons)
        {
            // ToList copies each sequence into a new list, so later changes to the caller's
            // collections are not seen here. A null argument makes ToList throw
            // ArgumentNullException.
            StickyIcons = stickyIcons.ToList();
            NewStickyIcons = newStickyIcons.ToList();
            PreviousStickyIcons = previousStickyIcons.ToList();
        }
    }
}
