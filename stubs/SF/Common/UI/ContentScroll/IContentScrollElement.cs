// Stand-in for the framework's content scroll element (SF.Common.UI.ContentScroll.IContentScrollElement): the node
// that a content scroll places for an item.
using Monosyne.Scene.V3;

namespace SF.Common.UI.ContentScroll
{
    public interface IContentScrollElement
    {
        AbstractNode ViewItem { get; }
    }
}
