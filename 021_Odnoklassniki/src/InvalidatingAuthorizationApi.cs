/*
 * Decorates another authorized API with a one-way switch. Until InvalidateAuthorization is called,
 * every method passes straight through to the wrapped API. After that, every method call fails
 * with OdnoklassnikiUnauthorizedException before reaching it. The flag is only ever set and never
 * cleared, so an invalidated instance stays unusable and authorizing again needs a new instance.
 * Event subscriptions are forwarded to the wrapped API whatever the flag's state.
 */
using System;
using System.Threading.Tasks;
using XLog;
using IOdnoklassnikiAuthorizedApi = Odnoklassniki.Api.IOdnoklassnikiAuthorizedApi;
using UnauthorizedException = Odnoklassniki.Api.Exceptions.OdnoklassnikiUnauthorizedException;

namespace Odnoklassniki
{
    internal class InvalidatingAuthorizationApi : IInvalidatingAuthorizationApi, IOdnoklassnikiAuthorizedApi
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(InvalidatingAuthorizationApi));
        private readonly IOdnoklassnikiAuthorizedApi _odnoklassnikiAuthorizedApi;
        /// <summary>
        /// ValidateAuthorization reads this at the start of every method call.
        /// </summary>
        private bool _authorizationInvalidated;

        public event Func<Task> DialogOpening
        {
            add => _odnoklassnikiAuthorizedApi.DialogOpening += value;
            remove => _odnoklassnikiAuthorizedApi.DialogOpening -= value;
        }

        public event Func<Task> DialogClosed
        {
            add => _odnoklassnikiAuthorizedApi.DialogClosed += value;
            remove => _odnoklassnikiAuthorizedApi.DialogClosed -= value;
        }

        public InvalidatingAuthorizationApi(IOdnoklassnikiAuthorizedApi odnoklassnikiAuthorizedApi)
        {
            _odnoklassnikiAuthorizedApi = odnoklassnikiAuthorizedApi;
        }

        public Task<Api.Model.IOdnoklassnikiSession> GetCurrentSession()
        {
            // These methods are not async, so the check throws synchronously to the caller instead
            // of returning a faulted task, and the wrapped API is not invoked at all.
            ValidateAuthorization();
            return _odnoklassnikiAuthorizedApi.GetCurrentSession();
        }

        public Task<Api.Model.User> GetCurrentUser()
        {
            ValidateAuthorization();
            return _odnoklassnikiAuthorizedApi.GetCurrentUser();
        }

        public Task<Api.Model.Friend[]> GetFriends()
        {
            ValidateAuthorization();
            return _odnoklassnikiAuthorizedApi.GetFriends();
        }

        public Task<Api.Model.Friend[]> GetInAppFriends()
        {
            ValidateAuthorization();
            return _odnoklassnikiAuthorizedApi.GetInAppFriends();
        }

        public Task<Api.Model.Friend[]> GetOnlineFriends()
        {
            ValidateAuthorization();
            return _odnoklassnikiAuthorizedApi.GetOnlineFriends();
        }

        public Task<Api.Model.IIdentifiedUser[]> InviteFriendsViaDialog()
        {
            ValidateAuthorization();
            return _odnoklassnikiAuthorizedApi.InviteFriendsViaDialog();
        }

        public Task PostToUserWallViaDialog(Odnoklassniki.Api.Model.Post postConfiguration)
        {
            ValidateAuthorization();
            return _odnoklassnikiAuthorizedApi.PostToUserWallViaDialog(postConfiguration);
        }

        /// <summary>
        /// The failure is logged before the throw, so a rejected call appears in the error log even
        /// if the caller catches the exception.
        /// </summary>
        private void ValidateAuthorization()
        {
            if (_authorizationInvalidated)
            {
                var message = "Authorization is invalidated. Social user is unauthorized.";
                Log.Error(message);

                throw new UnauthorizedException(message);
            }
        }

        public void InvalidateAuthorization()
        {
            // Calls already running on the wrapped API are not cancelled; only calls started after
            // this point are rejected.
            Log.Debug("Invalidating authorization. Social user will be unauthorized.");
            _authorizationInvalidated = true;
        }
    }
}
