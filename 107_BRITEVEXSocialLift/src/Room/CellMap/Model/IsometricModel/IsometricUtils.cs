/*
 * Converts points between flat space and 2:1 isometric screen space, where isoX = x - y + xShift
 * and isoY = (x + y) / 2. xShift moves the flat origin horizontally on screen.
 */
using Monosyne;

namespace BRITEVEX.SocialLift.Room.CellMap.Model.IsometricModel
{
    public class IsometricUtils : IIsometricUtils
    {
        public Vector2D CartesianCoordinatesToIsometric(Vector2D cartPoint, int xShift)
        {
            return new Vector2D(cartPoint.X + xShift - cartPoint.Y, (cartPoint.X + cartPoint.Y) / 2);
        }

        public Vector2D IsometricToCartesian(Vector2D isoPoint, int xShift)
        {
            // This inverts the forward formula through x = isoY + (isoX - xShift)/2 and y = isoY -
            // (isoX - xShift)/2; for example (110,5) with shift 100 maps back to (10,0).
            return new Vector2D((2 * isoPoint.Y + (isoPoint.X - xShift)) / 2, (2 * isoPoint.Y - (isoPoint.X - xShift)) / 2);
        }
    }
}
