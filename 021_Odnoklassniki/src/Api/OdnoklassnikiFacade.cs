/*
 * Presents authorization and the authorized operations as a single IOdnoklassniki. Authorize gets
 * an authorized API from the wrapped authorization, stores it and returns that API's current
 * session. Every other operation first checks that an API has been stored, throwing
 * OdnoklassnikiUnauthorizedException if not, and then delegates to it. Authorization events go to
 * the wrapped authorization and dialog events go to the stored API.
 */
using System;
using System.Threading.Tasks;
using Odnoklassniki.Api.Exceptions;
using Odnoklassniki.Api.Model;
using XLog;

namespace Odnoklassniki.Api
{
    public class OdnoklassnikiFacade : IOdnoklassniki
    {
        private static readonly Logger Log = LogManager.Default.GetLogger<OdnoklassnikiFacade>();
        private readonly IOdnoklassnikiAuthorization _odnoklassnikiAuthorization;
        /// <summary>
        /// Null until the first successful Authorize. Logout does not reset it, so calls made after
        /// logout still pass ValidateIfAuthorized.
        /// </summary>
        private IOdnoklassnikiAuthorizedApi _authorizedApi;

        public OdnoklassnikiFacade(IOdnoklassnikiAuthorization odnoklassnikiAuthorization)
        {
            _odnoklassnikiAuthorization = odnoklassnikiAuthorization;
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

        public event Func<Task> DialogOpening
        {
            // Subscribe only after Authorize: this dereferences _authorizedApi without any check,
            // and handlers stay on the API instance that was current when they were added, so a
            // later Authorize does not carry them to the new API.
            add => _authorizedApi.DialogOpening += value;
            remove => _authorizedApi.DialogOpening -= value;
        }

        public event Func<Task> DialogClosed
        {
            add => _authorizedApi.DialogClosed += value;
            remove => _authorizedApi.DialogClosed -= value;
        }

        public async Task<IOdnoklassnikiSession> Authorize(Permission[] permissions = null)
        {
            // If the wrapped Authorize throws, no assignment happens and the previous API stays
            // stored.
            _authorizedApi = await _odnoklassnikiAuthorization.Authorize(permissions);

            return await _authorizedApi.GetCurrentSession();
        }

        public Task Logout()
        {
            ValidateIfAuthorized();

            return _odnoklassnikiAuthorization.Logout();
        }

        public Task<IOdnoklassnikiSession> GetCurrentSession()
        {
            ValidateIfAuthorized();

            return _authorizedApi.GetCurrentSession();
        }

        public Task<User> GetCurrentUser()
        {
            ValidateIfAuthorized();

            return _authorizedApi.GetCurrentUser();
        }

        public Task<Friend[]> GetFriends()
        {
            ValidateIfAuthorized();
            return _authorizedApi.GetFriends();
        }

        public Task<Friend[]> GetInAppFriends()
        {
            ValidateIfAuthorized();
            return _authorizedApi.GetInAppFriends();
        }

        public Task<Friend[]> GetOnlineFriends()
        {
            ValidateIfAuthorized();
            return _authorizedApi.GetOnlineFriends();
        }

        public Task<IIdentifiedUser[]> InviteFriendsViaDialog()
        {
            ValidateIfAuthorized();
            return _authorizedApi.InviteFriendsViaDialog();
        }

        public Task PostToUserWallViaDialog(Post postConfiguration)
        {
            ValidateIfAuthorized();
            return _authorizedApi.PostToUserWallViaDialog(postConfiguration);
        }

        /// <summary>
        /// Throws synchronously from the calling method, because none of the delegating methods are
        /// async; callers see the error at call time, before any task exists to await.
        /// </summary>
        private void ValidateIfAuthorized()
        {
            if (_authorizedApi == null)
            {
                var message = "Social user is not authorized.";
                Log.Error(message);
                throw new OdnoklassnikiUnauthorizedException(message);
            }
        }
    }
}
