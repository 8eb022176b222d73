/*
 * Groups a room map's size with the positions of its hall, machine and entry cells. Empty uses
 * size zero and the shared empty position arrays.
 */
using Core.Utils;
using BRITEVEX.SocialLift.Room.CellMap.Model;

namespace BRITEVEX.SocialLift.Room.Model
{
    public class CellMapConfigModel
    {
        public static readonly CellMapConfigModel Empty =
            new CellMapConfigModel(0, Array<CellPosition>.Empty, Array<CellPosition>.Empty, Array<CellPosition>.Empty);

        public int MapSize;
        public CellPosition[] HallCells;
        public CellPosition[] MachineCells;
        public CellPosition[] EntryCells;

        public CellMapConfigModel(int mapSize, CellPosition[] hallCells, CellPosition[] machineCells,
            CellPosition[] entryCells)
        {
            MapSize = mapSize;
            // The arrays are stored by reference as passed, so later changes made through the
            // caller's arrays show up here.
            HallCells = hallCells;
            MachineCells = machineCells;
            EntryCells = entryCells;
        }
    }
}
