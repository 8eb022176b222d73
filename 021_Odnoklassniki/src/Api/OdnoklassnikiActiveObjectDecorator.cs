/*
 * Routes every IOdnoklassniki operation through a caller-supplied TaskScheduler, so each wrapped
 * call starts on that scheduler whatever thread calls it. Each method passes the wrapped call to
 * StartNewAndUnwrap. StartNewAndUnwrap queues it through a TaskFactory bound to the scheduler and
 * flattens the resulting Task<Task> into one task that carries the inner result, fault or
 * cancellation. Event subscriptions skip the scheduler and attach directly to the wrapped
 * instance.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Odnoklassniki.Api.Model;

namespace Odnoklassniki.Api
{
    public class OdnoklassnikiActiveObjectDecorator : IOdnoklassniki
    {
        public OdnoklassnikiActiveObjectDecorator(IOdnoklassniki odnoklassniki, TaskScheduler taskScheduler)
        {
            _odnoklassniki = odnoklassniki;
            // HideScheduler makes TaskScheduler.Current read as Default inside the queued
            // delegate. As a result, only the synchronous part of a wrapped call, up to its first
            // incomplete await, is sure to run on the supplied scheduler; later continuations
            // follow any SynchronizationContext, or else the default scheduler. DenyChildAttach
            // keeps attached children from delaying completion.
            _taskFactory = new TaskFactory(CancellationToken.None,
                                           TaskCreationOptions.DenyChildAttach | TaskCreationOptions.HideScheduler,
                                           TaskContinuationOptions.DenyChildAttach | TaskContinuationOptions
                                                                                                   .HideScheduler,
                                           taskScheduler);
        }

        public event Func<Task> AuthorizationDialogOpening
        {
            add => _odnoklassniki.AuthorizationDialogOpening += value;
            remove => _odnoklassniki.AuthorizationDialogOpening -= value;
        }

        public event Func<Task> AuthorizationDialogClosed
        {
            add => _odnoklassniki.AuthorizationDialogClosed += value;
            remove => _odnoklassniki.AuthorizationDialogClosed -= value;
        }

        public Task<IOdnoklassnikiSession> Authorize(Permission[] permissions = null)
        {
            // The lambda captures the array reference, so the wrapped Authorize sees any change
            // made to the array before the queued delegate runs.
            return StartNewAndUnwrap(() => _odnoklassniki.Authorize(permissions));
        }

        public Task Logout()
        {
            return StartNewAndUnwrap(_odnoklassniki.Logout);
        }

        public Task<IOdnoklassnikiSession> GetCurrentSession()
        {
            return StartNewAndUnwrap(_odnoklassniki.GetCurrentSession);
        }

        public Task<User> GetCurrentUser()
        {
            return StartNewAndUnwrap(_odnoklassniki.GetCurrentUser);
        }

        public Task<Friend[]> GetFriends()
        {
            return StartNewAndUnwrap(_odnoklassniki.GetFriends);
        }

        public Task<Friend[]> GetInAppFriends()
        {
            return StartNewAndUnwrap(_odnoklassniki.GetInAppFriends);
        }

        public Task<Friend[]> GetOnlineFriends()
        {
            return StartNewAndUnwrap(_odnoklassniki.GetOnlineFriends);
        }

        public Task<IIdentifiedUser[]> InviteFriendsViaDialog()
        {
            return StartNewAndUnwrap(_odnoklassniki.InviteFriendsViaDialog);
        }

        public Task PostToUserWallViaDialog(Post postConfiguration)
        {
            return StartNewAndUnwrap(() => _odnoklassniki.PostToUserWallViaDialog(postConfiguration));
        }

        public event Func<Task> DialogOpening
        {
            add => _odnoklassniki.DialogOpening += value;
            remove => _odnoklassniki.DialogOpening -= value;
        }

        public event Func<Task> DialogClosed
        {
            add => _odnoklassniki.DialogClosed += value;
            remove => _odnoklassniki.DialogClosed -= value;
        }

        private Task<T> StartNewAndUnwrap<T>(Func<Task<T>> action)
        {
            // StartNew returns Task<Task<T>>. Unwrap gives a proxy that completes only when the
            // inner task does; without it, callers would await just the queueing step and not the
            // operation.
            return _taskFactory.StartNew(action).Unwrap();
        }

        private Task StartNewAndUnwrap(Func<Task> action)
        {
            // Non-generic twin for operations without a result, such as Logout and
            // PostToUserWallViaDialog.
            return _taskFactory.StartNew(action).Unwrap();
        }

        private readonly IOdnoklassniki _odnoklassniki;
        private readonly TaskFactory _taskFactory;
    }
}
