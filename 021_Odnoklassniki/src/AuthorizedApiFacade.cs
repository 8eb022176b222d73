/*
 * Implements the authorized API by forwarding each call unchanged to one of three collaborators:
 * session queries go to SessionApi, the user profile to UserApi, and the three friend listings to
 * FriendsApi. It keeps no state beyond those references and adds no checks of its own. Token
 * expiry and invalidation are handled by the decorators the composition root wraps around it.
 */
using System;
using System.Threading.Tasks;
using Odnoklassniki.Api.Model;
using IOdnoklassnikiAuthorizedApi = Odnoklassniki.Api.IOdnoklassnikiAuthorizedApi;

namespace Odnoklassniki
{
    internal class AuthorizedApiFacade : IOdnoklassnikiAuthorizedApi
    {
        private readonly FriendsApi              _friendsApi;
        private readonly UserApi                 _userApi;
        private readonly SessionApi              _sessionApi;

        public event Func<Task> DialogOpening
        {
            add { }
            remove { }
        }

        public event Func<Task> DialogClosed
        {
            add { }
            remove { }
        }

        /// <summary>
        /// The composition root builds all three collaborators over the same session cache, so each
        /// of them reads the same access token.
        /// </summary>
        public AuthorizedApiFacade(FriendsApi friendsApi, UserApi userApi, SessionApi sessionApi)
        {
            _friendsApi = friendsApi;
            _userApi = userApi;
            _sessionApi = sessionApi;
        }

        public Task<IOdnoklassnikiSession> GetCurrentSession()
        {
            return _sessionApi.GetCurrentSession();
        }

        public Task<User> GetCurrentUser()
        {
            return _userApi.GetCurrentUser();
        }

        public Task<Friend[]> GetFriends()
        {
            return _friendsApi.GetFriends();
        }

        public Task<Friend[]> GetInAppFriends()
        {
            return _friendsApi.GetInAppFriends();
        }

        public Task<Friend[]> GetOnlineFriends()
        {
            return _friendsApi.GetOnlineFriends();
        }

        public Task<IIdentifiedUser[]> InviteFriendsViaDialog()
        {
            throw new NotImplementedException();
        }

        public Task PostToUserWallViaDialog(Api.Model.Post postConfiguration)
        {
            throw new NotImplementedException();
        }
    }
}
