/*
 * Serializes Authorize and Logout on a wrapped IOdnoklassnikiAuthorization so that only one of
 * them runs at a time. Both calls go through Execute. Execute awaits a single-slot semaphore, runs
 * the wrapped call and releases the slot in finally, so a throwing call still frees it. A second
 * Authorize issued while one is pending waits until the first completes or fails. Event
 * subscriptions go straight to the wrapped instance and are not serialized.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Odnoklassniki.Api.Model;

namespace Odnoklassniki.Api
{
    public class AuthorizationSynchronizationDecorator : IOdnoklassnikiAuthorization
    {
        public AuthorizationSynchronizationDecorator(IOdnoklassnikiAuthorization odnoklassnikiAuthorization)
        {
            _odnoklassnikiAuthorization = odnoklassnikiAuthorization;
        }

        private async Task Execute(Func<Task> func)
        {
            // The wait uses CancellationToken.None, so a queued caller cannot give up and waits
            // for as long as the current holder runs.
            await _semaphore.WaitAsync(CancellationToken.None);

            try
            {
                await func();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        private async Task<T> Execute<T>(Func<Task<T>> func)
        {
            await _semaphore.WaitAsync(CancellationToken.None);

            try
            {
                return await func();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public event Func<Task> AuthorizationDialogOpening
        {
            add => _odnoklassnikiAuthorization.AuthorizationDialogOpening += value;
            remove => _odnoklassnikiAuthorization.AuthorizationDialogOpening -= value;
        }

        public event Func<Task> AuthorizationDialogClosed
        {
            add => _odnoklassnikiAuthorization.AuthorizationDialogClosed += value;
            remove => _odnoklassnikiAuthorization.AuthorizationDialogClosed -= value;
        }

        public Task<IOdnoklassnikiAuthorizedApi> Authorize(Permission[] permissions = null)
        {
            return Execute(() => _odnoklassnikiAuthorization.Authorize(permissions));
        }

        public Task Logout()
        {
            return Execute(() => _odnoklassnikiAuthorization.Logout());
        }

        private readonly IOdnoklassnikiAuthorization _odnoklassnikiAuthorization;
        /// <summary>
        /// An initial count of 1 makes this an async mutex. SemaphoreSlim is not reentrant, so code
        /// running inside a held call must not call Authorize or Logout on this same decorator.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);
    }
}
