// Stand-in for the framework's navigation stack (SF.Common.Navigation.INavigationStack): what is open on the screen,
// in the order it was opened; the back action cancels the last one.
namespace SF.Common.Navigation
{
    public interface INavigationStack
    {
        void Register(ICancellable cancellable);

        void Unregister(ICancellable cancellable);

        /// <summary>Raised when something is registered or unregistered.</summary>
        event System.Action Updated;

        /// <summary>The last one registered (null when none is).</summary>
        ICancellable Last();
    }
}
