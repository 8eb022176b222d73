// Stand-in for the framework's typed view context (Core.UI.IViewContext<T>): the node a view context shows its views on.
namespace Core.UI
{
    public interface IViewContext<out T>
    {
        T View { get; }
    }
}
