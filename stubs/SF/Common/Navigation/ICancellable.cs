// Stand-in for the framework's navigation contract SF.Common.Navigation.ICancellable: marks a view the navigation may
// cancel; the trophies' panel and popup views carry it, and no member of it is called.
namespace SF.Common.Navigation
{
    public interface ICancellable
    {
    }
}
