/*
 * Pairs a position index with a Vector2D coordinate. Both are readonly fields set only by the
 * constructor.
 */
using Monosyne;


namespace BRITEVEX.Collections.Api.Dto
{
    public class WatermarkPositionInfoDto
    {
        public readonly int Position;
        public readonly Vector2D Coordinate;

        public WatermarkPositionInfoDto(int position, Vector2D coordinate)
        {
            Position = position;
            Coordinate = coordinate;
        }
    }
}
