// Stand-in for the Monosyne engine's table data contract (Monosyne.MVC.IDataModel): the items a table shows, in rows and
// columns (no item where a row is not full).
namespace Monosyne.MVC
{
    public interface IDataModel
    {
        int RowsCount { get; }

        int ColumnsCount { get; }

        /// <summary>The item at the row and column, or null where there is none.</summary>
        object Data(int row, int column);

        /// <summary>Raised when the items changed (Invalidate), for the table to show them again.</summary>
        event System.Action Invalidated;

        void Invalidate();

        /// <summary>The item of the row changed (the table shows its items again).</summary>
        void Invalidate(int row) => Invalidate();
    }
}
