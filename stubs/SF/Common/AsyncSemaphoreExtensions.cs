// Stand-in for the framework's semaphore helper (SF.Common): waits for the semaphore until the token is cancelled.
using System.Threading;
using System.Threading.Tasks;
using Nito.AsyncEx;

namespace SF.Common
{
    public static class AsyncSemaphoreExtensions
    {
        public static Task ProperWaitAsync(this AsyncSemaphore semaphore, CancellationToken token) =>
            semaphore.WaitAsync(token);
    }
}
