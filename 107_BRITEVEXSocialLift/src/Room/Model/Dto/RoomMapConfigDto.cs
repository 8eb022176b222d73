/*
 * Plain data shapes for a room map: a grid size plus row and column lists for hall, entry and
 * slot-machine cells, all starting empty.
 */
using Core.Utils;

namespace BRITEVEX.SocialLift.Room.Model.Dto
{
    public class CellConfigDto
    {
        public int row;
        public int column;
    }

    public class RoomMapConfigDto
    {
        public int mapSize = 0;
        public CellConfigDto[] hallCells = Array<CellConfigDto>.Empty;
        public CellConfigDto[] entryCells = Array<CellConfigDto>.Empty;
        public CellConfigDto[] slotMachineCells = Array<CellConfigDto>.Empty;
    }
}
