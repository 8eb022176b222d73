// Stand-in for the maker's typed view context (Core.UI.IViewContext<T>): a view context with the view it shows its
// views in.
namespace Core.UI
{
    public interface IViewContext<out T>
    {
        T View { get; }
    }
}
