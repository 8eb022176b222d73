// Stand-in for the framework's content scroll view (SF.Common.UI.ContentScroll.IContentScrollView<T>): a view that a
// content scroll binds to an item's data.
namespace SF.Common.UI.ContentScroll
{
    public interface IContentScrollView<in TData>
    {
        void SetData(TData data);
    }
}
