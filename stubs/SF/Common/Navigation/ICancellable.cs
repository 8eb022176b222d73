// Stand-in for the framework's cancellable view (SF.Common.Navigation.ICancellable): one that its owner can close
// without a result.
namespace SF.Common.Navigation
{
    public interface ICancellable
    {
        void Cancel();
    }
}
