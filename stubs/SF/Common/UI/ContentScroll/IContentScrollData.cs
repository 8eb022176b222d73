// Stand-in for the framework's content scroll item (SF.Common.UI.ContentScroll.IContentScrollData): where an item lies
// in the scrolled content, and the data its view is bound to.
namespace SF.Common.UI.ContentScroll
{
    public interface IContentScrollData
    {
        int X { get; }

        int Y { get; }

        object Data { get; }
    }
}
