// Written from the program's callers: BRITEVEX.Machines.Games.Game398.Slot.RoamingWild.PrinceRoamingWildModelDto (machine 398's piece) is used here but not held by this program.
// Machine 398's roaming wild data for a spin: the moving wilds (as the common feature's) and the merges, each a cell
// where wilds meet and the multiplier shown there.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.RoamingWild;

namespace BRITEVEX.Machines.Games.Game398.Slot.RoamingWild
{
    public class PrinceRoamingWildModelDto : RoamingWildModelDto
    {
        public PrinceRoamingWildModelDto(List<MoveIconInfo> movingIcons, List<PrinceMergeIconInfo> mergeIconInfo)
            : base(movingIcons)
        {
            MergeIconInfo = mergeIconInfo ?? new List<PrinceMergeIconInfo>();
        }

        public List<PrinceMergeIconInfo> MergeIconInfo { get; }
    }
}
