/*
 * Immutable record of one chip move: the source cell, the target cell and the icon id shown. The
 * data builder sets equal locations when the chip stays in place.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Games.Game487.Slot.AdjacentChips.Dto
{
    public class AdjacentChipsMoveIconInfo
    {
        public readonly IIconLocation FromLocation;
        public readonly IIconLocation ToLocation;
        public readonly int IconId;

        public AdjacentChipsMoveIconInfo(IIconLocation fromLocation, IIconLocation toLocation, int iconId)
        {
            FromLocation = fromLocation;
            ToLocation = toLocation;
            IconId = iconId;
        }
    }
}
