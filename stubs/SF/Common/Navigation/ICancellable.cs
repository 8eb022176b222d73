// Stand-in for the framework's navigation contract (SF.Common.Navigation.ICancellable): what navigation can cancel
// (a shown view, a running flow).
namespace SF.Common.Navigation
{
    public interface ICancellable
    {
        void Cancel();
    }
}
