/*
 * Screen-space diamond for one grid cell: its four projected corners, its centre and its row and
 * column index; Empty is one shared instance used as a fallback.
 */
using Monosyne;

namespace BRITEVEX.SocialLift.Room.CellMap.Model.IsometricModel
{
    public class IsometricCell
    {
        public static readonly IsometricCell Empty = new IsometricCell();

        public CellPosition Position;

        public Vector2D TopPoint;
        public Vector2D RightPoint;
        public Vector2D BottomPoint;
        public Vector2D LeftPoint;
        public Vector2D CenterPoint;
    }
}
