/*
 * A row and column index into the cell grid, compared by value so positions can be searched for in
 * arrays and matched by ==.
 */
using System;

namespace BRITEVEX.SocialLift.Room.CellMap.Model
{
    public struct CellPosition
    {
        /// <summary>
        /// (-1,-1) lies outside any grid, so it serves as the "no cell" result; any position built
        /// from -1,-1 compares equal to it.
        /// </summary>
        public static readonly CellPosition Empty = new CellPosition(-1, -1);

        public readonly int RowId;
        public readonly int ColumnId;

        public CellPosition(int rowId, int columnId)
        {
            RowId = rowId;
            ColumnId = columnId;
        }

        public bool Equals(CellPosition other)
        {
            return RowId == other.RowId && ColumnId == other.ColumnId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            return obj is CellPosition && Equals((CellPosition)obj);
        }

        public override int GetHashCode()
        {
            // Multiplication binds tighter than XOR, so this is (RowId*397)^ColumnId; for (1,2) it
            // gives 397^2 = 399.
            return RowId * 397 ^ ColumnId;
        }

        public static bool operator ==(CellPosition left, CellPosition right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(CellPosition left, CellPosition right)
        {
            return !left.Equals(right);
        }
    }
}
