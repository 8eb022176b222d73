// Stand-in for the framework's showing behaviour contract (SF.Common.UI.IShowingBehavior<T>): how a view context
// shows a view (fade, scale, snapshot behind it...). 050's FeatureInfoContext carries one; no part in the build
// shows a view through it yet.
namespace SF.Common.UI
{
    public interface IShowingBehavior<T>
    {
    }
}
