/*
 * Tile arrays for the left, center and right positions, keyed 0, 1 and 2 in models.
 */
using SF.Common.Dto;

namespace BRITEVEX.SilverLion.Data.Dto
{
    public class SilverLionTapGameTilesDto : IDto
    {
        public int[] Left;
        public int[] Center;
        public int[] Right;
    }
}
