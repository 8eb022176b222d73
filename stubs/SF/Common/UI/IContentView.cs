// Stand-in for the framework's view contract (SF.Common.UI.IContentView<TContentScene>): a view that a view context
// shows, by its node.
using Monosyne.Scene.V3;

namespace SF.Common.UI
{
    public interface IContentView<out TContentScene> where TContentScene : AbstractNode
    {
        TContentScene View { get; }
    }
}
