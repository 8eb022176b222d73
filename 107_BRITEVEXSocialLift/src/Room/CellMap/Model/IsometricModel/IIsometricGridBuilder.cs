/*
 * Builds a jagged array of isometric cells from a cell size, a cell count and an x shift.
 */
namespace BRITEVEX.SocialLift.Room.CellMap.Model.IsometricModel
{
    public interface IIsometricGridBuilder
    {
        IsometricCell[][] Create(int cellSize, int cellsCount, int gridXShift);
    }
}
