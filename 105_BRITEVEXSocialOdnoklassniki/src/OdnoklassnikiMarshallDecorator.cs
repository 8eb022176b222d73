/*
 * Wraps the Odnoklassniki API so that Authorize runs on a given thread environment, while every
 * other call and every event subscription goes straight to the wrapped instance. In the Autofac
 * setup, the wrapped instance is the exception-wrapping decorator and the thread environment is
 * the game's main-thread environment.
 */
namespace BRITEVEX.Social.Odnoklassniki
{
	using System;
	using System.Threading.Tasks;
	using Monosyne;
	using Monosyne.Threading;
	using global::Odnoklassniki.Api;
	using global::Odnoklassniki.Api.Model;

	public class OdnoklassnikiMarshallDecorator : IOdnoklassniki
    {
        private global::Odnoklassniki.Api.IOdnoklassniki _odnoklassnikiImplementation;
        private readonly IThreadEnvironment _thread;

        public OdnoklassnikiMarshallDecorator(global::Odnoklassniki.Api.IOdnoklassniki odnoklassnikiImplementation, IThreadEnvironment thread)
        {
            _odnoklassnikiImplementation = odnoklassnikiImplementation;
            _thread = thread;
        }

        /// <summary>
        /// The event accessors forward add and remove to the wrapped instance, so handlers are
        /// stored there and run wherever it raises them; removing a handler needs the same delegate
        /// that was added.
        /// </summary>
        public event Func<Task> AuthorizationDialogOpening
        {
            add { _odnoklassnikiImplementation.AuthorizationDialogOpening += value; }
            remove { _odnoklassnikiImplementation.AuthorizationDialogOpening -= value; }
        }

        public event Func<Task> AuthorizationDialogClosed
        {
            add { _odnoklassnikiImplementation.AuthorizationDialogClosed += value; }
            remove { _odnoklassnikiImplementation.AuthorizationDialogClosed -= value; }
        }

        public async Task<IOdnoklassnikiSession> Authorize(Permission[] permissions = null)
        {
            // Execution moves onto _thread before the inner Authorize is called, so authorization
            // starts on that environment no matter which thread the caller is on.
            await SwitchContext.To(_thread, false);
            return await _odnoklassnikiImplementation.Authorize(permissions);
        }

        public Task<IOdnoklassnikiSession> GetCurrentSession()
        {
            // Unlike Authorize, this call and the ones below do not switch threads, so the inner
            // call starts on the caller's thread.
            return _odnoklassnikiImplementation.GetCurrentSession();
        }

        public Task<User> GetCurrentUser()
        {
            return _odnoklassnikiImplementation.GetCurrentUser();
        }

        public Task<Friend[]> GetFriends()
        {
            return _odnoklassnikiImplementation.GetFriends();
        }

        public Task<Friend[]> GetInAppFriends()
        {
            return _odnoklassnikiImplementation.GetInAppFriends();
        }

        public Task<Friend[]> GetOnlineFriends()
        {
            return _odnoklassnikiImplementation.GetOnlineFriends();
        }

        public Task<IIdentifiedUser[]> InviteFriendsViaDialog()
        {
            return _odnoklassnikiImplementation.InviteFriendsViaDialog();
        }

        public Task Logout()
        {
            return _odnoklassnikiImplementation.Logout();
        }

        public Task PostToUserWallViaDialog(Post postConfiguration)
        {
            return _odnoklassnikiImplementation.PostToUserWallViaDialog(postConfiguration);
        }

        public event Func<Task> DialogOpening
        {
            add { _odnoklassnikiImplementation.DialogOpening += value; }
            remove { _odnoklassnikiImplementation.DialogOpening -= value; }
        }

        public event Func<Task> DialogClosed
        {
            add { _odnoklassnikiImplementation.DialogClosed += value; }
            remove { _odnoklassnikiImplementation.DialogClosed -= value; }
        }
    }
}
