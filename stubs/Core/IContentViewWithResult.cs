// Stand-in for the framework's view-with-result contract without a scene type (Core.IContentViewWithResult<T>): a view with a
// result whose node is a plain AbstractNode (the view context shows it through ContentViewWithResultWrapper).
using Monosyne.Scene.V3;

namespace Core
{
    public interface IContentViewWithResult<T> : SF.Common.UI.IContentViewWithResult<T, AbstractNode>
    {
    }
}
