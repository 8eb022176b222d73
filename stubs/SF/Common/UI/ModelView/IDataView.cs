// Stand-in for the framework's data view contract (SF.Common.UI.ModelView.IDataView<T>): a view that shows one item
// (a table's cell); tag is the item's place in the table.
namespace SF.Common.UI.ModelView
{
    public interface IDataView<in T>
    {
        void SetData(T model, int tag);
    }
}
