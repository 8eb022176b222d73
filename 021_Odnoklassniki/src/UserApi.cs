/*
 * Loads the signed-in user's profile. It builds the request URL from the access token in the
 * session cache, sends a GET through OdnoklassnikiHttpClient and maps the returned UserInfoDto to
 * the public User model.
 */
using System.Threading.Tasks;
using Odnoklassniki.Model;
using Odnoklassniki.Model.Dto;
using Odnoklassniki.Model.Session;
using Odnoklassniki.Old.Url;
using Odnoklassniki.Utilities;
using XLog;

namespace Odnoklassniki
{
    internal class UserApi
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(UserApi));
        private readonly ISessionCache            _sessionCache;
        private readonly UriResolver          _uriResolver;
        private readonly OdnoklassnikiHttpClient                _httpClient;

        public UserApi(ISessionCache sessionCache, UriResolver uriResolver, OdnoklassnikiHttpClient httpClient)
        {
            _sessionCache = sessionCache;
            _uriResolver = uriResolver;
            _httpClient = httpClient;
         }

        public async Task<Api.Model.User> GetCurrentUser()
        {
            Log.Debug("Request info about current user.");
            
            var userInfoRequestUrl = _uriResolver.GetCurrentUserInfoUrl(_sessionCache.Session.AccessToken.Token);
            var userInfoDto = await _httpClient.SendGetRequest<UserInfoDto>(userInfoRequestUrl);

            // Only the user id is logged, which keeps the other profile fields out of the debug
            // log.
            var user = userInfoDto.ToUser();
            Log.Debug($"Received user with id {user.Id}.");

            return user;
        }
    }
}
