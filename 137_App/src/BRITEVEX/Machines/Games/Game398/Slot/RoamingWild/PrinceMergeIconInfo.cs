// Written from the program's callers: one merge of machine 398's roaming wilds (PrinceRoamingWildModelDto.MergeIconInfo's items): the cell and the multiplier shown there.
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Games.Game398.Slot.RoamingWild
{
    public class PrinceMergeIconInfo
    {
        public PrinceMergeIconInfo(IIconLocation positionIconInfo, int multiplier)
        {
            PositionIconInfo = positionIconInfo;
            Multiplier = multiplier;
        }

        public IIconLocation PositionIconInfo { get; }

        public int Multiplier { get; }
    }
}
