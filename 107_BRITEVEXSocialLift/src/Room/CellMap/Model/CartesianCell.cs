/*
 * A square cell in flat, pre-projection pixel space: Position holds the pixel coordinates of its
 * corner rather than grid indices, and Weight and Height hold its side lengths.
 */
namespace BRITEVEX.SocialLift.Room.CellMap.Model
{
    public class CartesianCell
    {
        public CellPosition Position;

        public int Weight;
        public int Height;

        public CartesianCell(CellPosition position, int weight, int height)
        {
            Position = position;
            Weight = weight;
            Height = height;
        }
    }
}
