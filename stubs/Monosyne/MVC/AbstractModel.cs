// Stand-in for the Monosyne engine's base of a table's data (Monosyne.MVC.AbstractModel): the items by row and column,
// and the change that tells its table to show them again.
namespace Monosyne.MVC
{
    public abstract class AbstractModel : IDataModel
    {
        public abstract int RowsCount { get; }

        public abstract int ColumnsCount { get; }

        public abstract object Data(int row, int column);

        public event System.Action Invalidated;

        public void Invalidate() => Invalidated?.Invoke();
    }
}
