/*
 * Converts points between Cartesian and isometric coordinates in both directions, each taking an
 * integer x shift.
 */
using Monosyne;

namespace BRITEVEX.SocialLift.Room.CellMap.Model.IsometricModel
{
    public interface IIsometricUtils
    {
        Vector2D CartesianCoordinatesToIsometric(Vector2D cartPoint, int xShift);

        Vector2D IsometricToCartesian(Vector2D isoPoint, int xShift);
    }
}
