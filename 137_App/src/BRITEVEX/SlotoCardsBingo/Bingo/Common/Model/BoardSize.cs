namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.Model
{
    /// <summary>
    /// The board's grid; Dimension picks the cell holder scene (5, 4 or 3 cards a row).
    /// </summary>
    public class BoardSize
    {
        public BoardSize(int rowsCount, int columnsCount)
        {
            RowsCount = rowsCount;
            ColumnsCount = columnsCount;
        }

        public int RowsCount { get; }
        public int ColumnsCount { get; }
        public int Dimension => ColumnsCount;
    }
}
