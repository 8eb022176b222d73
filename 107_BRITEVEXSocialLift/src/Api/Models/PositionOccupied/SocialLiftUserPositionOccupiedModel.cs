/*
 * Holds one cell position for an occupied-position result, with a shared Empty instance wrapping
 * CellPosition.Empty for the case with no position.
 */
using BRITEVEX.SocialLift.Room.CellMap.Model;

namespace BRITEVEX.SocialLift.Api.Models.PositionOccupied
{
    public class SocialLiftUserPositionOccupiedModel
    {
        public readonly CellPosition Position;

        public SocialLiftUserPositionOccupiedModel(CellPosition position)
        {
            Position = position;
        }

        public static SocialLiftUserPositionOccupiedModel Empty =
            new SocialLiftUserPositionOccupiedModel(CellPosition.Empty);
    }
}
