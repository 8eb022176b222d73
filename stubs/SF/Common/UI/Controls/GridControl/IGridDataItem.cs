// Stand-in for the framework's grid item contract (SF.Common.UI.Controls.GridControl): a grid cell shown with its data
// at a row and column.
namespace SF.Common.UI.Controls.GridControl
{
    public interface IGridDataItem<in TData>
    {
        void SetData(TData data, int row, int column);
    }
}
