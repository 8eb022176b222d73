// Stand-in for the framework's SF.Common application exit: the contract and its decorator that marshals the
// exit to the main thread.
using Core.Threading;

namespace SF.Common
{
    public interface IApplicationExit
    {
        void Exit();
    }

    public class ApplicationExitDecorator : IApplicationExit
    {
        private readonly IApplicationExit _inner;
        private readonly IThreadEnvironment _mainThread;

        public ApplicationExitDecorator(IApplicationExit inner, IThreadEnvironment mainThread)
        {
            _inner = inner;
            _mainThread = mainThread;
        }

        public void Exit() => _mainThread.Post(_inner.Exit);
    }
}
