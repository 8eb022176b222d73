/*
 * Fetches the user's friend lists from the REST API in two steps: a GET request returns a set of
 * user ids, then a second GET request turns those ids into friend records mapped to the public
 * Friend model. UriResolver builds every URL from the access token in the session cache, and the
 * token is read again for each request. All traffic goes through OdnoklassnikiHttpClient, so its
 * exception mapping applies to every call here.
 */
using System.Threading.Tasks;
using Odnoklassniki.Model;
using Odnoklassniki.Model.Dto;
using Odnoklassniki.Model.Session;
using Odnoklassniki.Old.Url;
using XLog;

namespace Odnoklassniki
{
    internal class FriendsApi
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(FriendsApi));
        private readonly ISessionCache                                      _sessionCache;
        private readonly UriResolver                        _uriResolver;
        private readonly OdnoklassnikiHttpClient                            _httpClient;

        public FriendsApi(ISessionCache sessionCache, UriResolver uriResolver, OdnoklassnikiHttpClient httpClient)
        {
            _sessionCache = sessionCache;
            _uriResolver = uriResolver;
            _httpClient = httpClient;
        }

        public async Task<Api.Model.Friend[]> GetFriends()
        {
            Log.Debug("Request all user friends.");

            // The id list must be complete before the details request can be built, so the two
            // requests run strictly one after the other.
            var friendsIds = await GetFriendsIds();

            return await GetUserFriendsByIds(friendsIds);
        }

        public async Task<Api.Model.Friend[]> GetInAppFriends()
        {
            Log.Debug("Request in app friends.");

            var inAppFriendsUrl = _uriResolver.GetInAppFriendsUri(_sessionCache.Session.AccessToken.Token);
            var inAppFriendsDto = await _httpClient.SendGetRequest<InAppFriendsDto>(inAppFriendsUrl);

            // Only the uids field of the response is used to build the details request.
            return await GetUserFriendsByIds(inAppFriendsDto.uids);
        }

        public async Task<Api.Model.Friend[]> GetOnlineFriends()
        {
            Log.Debug("Request online friends.");

            var onlineFriendsUrl = _uriResolver.GetOnlineFriendsUri(_sessionCache.Session.AccessToken.Token);
            var onlineFriendsIds = await _httpClient.SendGetRequest<string[]>(onlineFriendsUrl);

            return await GetUserFriendsByIds(onlineFriendsIds);
        }

        private async Task<Api.Model.Friend[]> GetUserFriendsByIds(string[] friendsIds)
        {
            Log.Debug("Request user friends via specified ids.");

            var friendsInfoUrl = _uriResolver.GetFriendsUri(_sessionCache.Session.AccessToken.Token, friendsIds);
            // The resolver receives the token together with the ids, and ToFriends converts the
            // returned DTO array into the public model.
            return (await _httpClient.SendGetRequest<UserFriendDto[]>(friendsInfoUrl)).ToFriends();
        }

        private Task<string[]> GetFriendsIds()
        {
            Log.Debug("Request user friends ids.");

            // Here the response body is deserialized directly as a plain string array of ids.
            var friendsIdsUrl = _uriResolver.GetFriendsIdsUri(_sessionCache.Session.AccessToken.Token);
            return _httpClient.SendGetRequest<string[]>(friendsIdsUrl);
        }
    }
}
