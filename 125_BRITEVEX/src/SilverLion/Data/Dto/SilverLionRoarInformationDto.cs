/*
 * One roar entry: a sphere and a tile index, which the builder stores as integers.
 */
using SF.Common.Dto;

namespace BRITEVEX.SilverLion.Data.Dto
{
    public class SilverLionRoarInformationDto : IDto
    {
        public SilverLionTapGameSphere SphereId;
        public int TileId;
    }
}
