// Written from the program's callers (Game520's expanding-wild data builders and win-line action source): one expanding wild,
// the wild icon and, for each cell it covers, the icon the cell showed before (key) and the expanded icon (value).
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.Dtos
{
    public class ExpandingWildDto
    {
        public ExpandingWildDto(ReelLinePositionIconInfo wildIcon, Dictionary<ReelLinePositionIconInfo, ReelLinePositionIconInfo> replacedIconFromTo)
        {
            ExpandingIcon = wildIcon;
            ReplacedIconFromTo = replacedIconFromTo;
        }

        public ReelLinePositionIconInfo ExpandingIcon { get; }

        public Dictionary<ReelLinePositionIconInfo, ReelLinePositionIconInfo> ReplacedIconFromTo { get; }
    }
}
