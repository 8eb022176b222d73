/*
 * Read-only column and row pair that locates one cell on the reel grid.
 */
using SimpleJSON;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public struct PositionInReels
    {
        public readonly int Column;
        public readonly int Row;

        public PositionInReels(int column, int row)
        {
            Column = column;
            Row = row;
        }
    }
}
