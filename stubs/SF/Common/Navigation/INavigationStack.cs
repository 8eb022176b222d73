// Stand-in for the framework's navigation stack (SF.Common.Navigation.INavigationStack): what is open on the screen,
// in the order it was opened; the back action cancels the last one.
namespace SF.Common.Navigation
{
    public interface INavigationStack
    {
        void Register(ICancellable cancellable);

        void Unregister(ICancellable cancellable);
    }
}
