/*
 * Finds a path of isometric cells across a grid between two positions, given a list of allowed
 * positions and a list of cells to exclude.
 */
using BRITEVEX.SocialLift.Room.CellMap.Model;
using BRITEVEX.SocialLift.Room.CellMap.Model.IsometricModel;

namespace BRITEVEX.SocialLift.Room.CellMap.PathFinder
{
    public interface IPathFinder
    {
        IsometricCell[] FindPath(IsometricCell[][] grid, CellPosition startPosition, CellPosition goalPosition, CellPosition[] allowed, CellPosition[] excludeCells);
    }
}
