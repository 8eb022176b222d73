using Monosyne;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    /// <summary>
    /// Holds an icon id and its reel and row coordinates. OrdinalNumber is carried along but not
    /// used by the helpers in this file.
    /// </summary>
    public struct IconInfo
    {
        public int IconId;

        /// <summary>
        ///     First coordinate 
        /// </summary>
        public int ReelId;

        /// <summary>
        ///     Second coordinate.
        /// </summary>
        public int RowId;

        public int OrdinalNumber;

        public override string ToString()
        {
            return $"Id: {IconId}, coord: ({ReelId};{RowId})";
        }
    }

    /// <summary>
    /// Converts between row-major linear indexes and (column, row) positions. For example, with 5
    /// columns, column 2 of row 1 is index 7, and index 7 maps back to column 2, row 1. A column
    /// count of 0 makes the division-based helpers throw DivideByZeroException.
    /// </summary>
    public class LinearMatrixUtils
    {
        public static int GetLinearIndex(int column, int row, int columnCount)
        {
            return row * columnCount + column;
        }

        public static int GetLinearSize(int columnCount, int rowCount)
        {
            return columnCount * rowCount;
        }

        public static void GetPositionFromLinearIndex(int linearIndex, int columnCount, out int column, out int row)
        {
            column = LinearToColumnIndex(linearIndex, columnCount);
            row = LinearToRowIndex(linearIndex, columnCount);
        }

        public static Point LinearToMatrixIndex(int linearIndex, int columnCount)
        {
            Point point = default(Point);
            // Column is written into X and row into Y.
            GetPositionFromLinearIndex(linearIndex, columnCount, out point.X, out point.Y);
            return point;
        }

        public static int LinearToColumnIndex(int linearIndex, int columnCount)
        {
            return linearIndex % columnCount;
        }

        public static int LinearToRowIndex(int linearIndex, int columnCount)
        {
            return linearIndex / columnCount;
        }

        /// <summary>
        /// This lists the linear indexes of one reel, top to bottom. For example, reel 2 with 5
        /// reels and 3 lines gives 2, 7 and 12.
        /// </summary>
        public static int[] GetPositionsOnConcreteReel(int reel, int reelsCount, int linesCount)
        {
            int[] positions = new int[linesCount];
            for (int i = 0; i < linesCount; i++)
            {
                positions[i] = i * reelsCount + reel;
            }
            return positions;
        }
    }
}
