/*
 * Builds each web API call as a URL and sends it as one GET through the injected HTTP client,
 * returning the parsed envelope for the caller to check for data or an error. Every public method
 * starts a UrlBuilder at its method's address, adds its own parameters, and hands it to Get, which
 * adds the access token and API version. Booleans go through Flag and name cases through NameCase
 * before they reach the builder, and enums such as the friend order and request type go as their
 * lower-cased names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Vkontakte.DTOs.Input;
using Vkontakte.DTOs.Output;

namespace Vkontakte.Services
{
    /// <summary>
    /// The web API's methods that the SDK calls: each one a GET of https://api.vk.com/method/&lt;name&gt; with the
    /// session's access token and the API version, its arguments left out when not given (the server's default), flags
    /// sent as 1 when set.
    /// </summary>
    internal sealed class VkontakteClient : IVkontakteClient
    {
        /// <summary>
        /// The single way out to the network; every public method reaches it only through Get.
        /// </summary>
        private readonly IHttpGetClient _httpGetClient;

        public VkontakteClient(IHttpGetClient httpGetClient)
        {
            _httpGetClient = httpGetClient;
        }

        public Task<Response<List<User>>> GetUsers(string accessToken, ICollection<long> userIds = null,
            FriendsNameCase nameCase = FriendsNameCase.Nominative)
        {
            // The fields value is a constant, so each call asks for the same set of profile
            // fields; NameCase turns the case into its short code, e.g. Dative into dat.
            return Get<List<User>>(new UrlBuilder(Constants.GetUsersUrl)
                .WithParameter(Constants.UserIds, userIds)
                .WithParameter(Constants.FieldsName, Constants.GetUsersFieldsValue)
                .WithParameter(Constants.NameCase, NameCase(nameCase)), accessToken);
        }

        public Task<Response<UserProfile>> GetProfileInfo(string accessToken)
        {
            // Only the token and version go with this call, both added by Get.
            return Get<UserProfile>(new UrlBuilder(Constants.ProfileInfoUrl), accessToken);
        }

        public Task<Response<ItemsCollection<Friend>>> GetFriends(string accessToken, long? userId = null,
            FriendOrder order = FriendOrder.Random, long? listId = null, int? count = null, int? offset = null,
            FriendsNameCase nameCase = FriendsNameCase.Nominative)
        {
            // The order is sent as its lower-cased enum name, so FriendOrder.Random becomes
            // random; count and offset page through the list that ItemsCollection returns.
            return Get<ItemsCollection<Friend>>(new UrlBuilder(Constants.GetFriendsUrl)
                .WithParameter(Constants.UserId, userId)
                .WithParameter(Constants.Order, order.ToString().ToLowerInvariant())
                .WithParameter(Constants.ListId, listId)
                .WithParameter(Constants.Count, count)
                .WithParameter(Constants.Offset, offset)
                .WithParameter(Constants.FieldsName, Constants.GetFriendsFieldsValue)
                .WithParameter(Constants.NameCase, NameCase(nameCase)), accessToken);
        }

        public Task<Response<ItemsCollection<MinUser>>> GetFriendsList(string accessToken, int? count = null, int? offset = null,
            RequestType type = RequestType.Invite)
        {
            // Extended is fixed at 1, asking for the extended answer whose users MinUser reads;
            // the request type goes lower-cased like the friend order.
            return Get<ItemsCollection<MinUser>>(new UrlBuilder(Constants.GetFriendsListUrl)
                .WithParameter(Constants.Count, count)
                .WithParameter(Constants.Offset, offset)
                .WithParameter(Constants.Type, type.ToString().ToLowerInvariant())
                .WithParameter(Constants.Extended, 1), accessToken);
        }

        public Task<Response<VkontaktePermissions>> GetAppPermisions(string accessToken, long? userId = null)
        {
            return Get<VkontaktePermissions>(new UrlBuilder(Constants.GetAppPermissionsUrl)
                .WithParameter(Constants.UserId, userId), accessToken);
        }

        public Task<Response<Post>> Post(string accessToken, string message = null, string link = null,
            IEnumerable<Attachment> attachments = null, bool isFriendsOnly = false,
            bool isFromGroup = false, long? ownerId = null, string services = null,
            bool isSigned = false, DateTime? publishDate = null, float? latitude = null,
            float? longitude = null, long? placeId = null, long? postId = null, string guid = null,
            bool markAsAds = false, bool closeComments = false)
        {
            // A link goes with the attachments, after the media.
            var attached = (attachments ?? Enumerable.Empty<Attachment>()).Select(a => a.ToString()).ToList();
            // For attachments photo100_45 and doc5_7 plus a link, the parameter becomes
            // photo100_45,doc5_7 and then the link, comma-joined; with neither, attached is empty
            // and null is passed instead of an empty string.
            if (link != null)
                attached.Add(link);
            return Get<Post>(new UrlBuilder(Constants.PostUrl)
                .WithParameter(Constants.OwnerId, ownerId)
                .WithParameter(Constants.FriendsOnly, Flag(isFriendsOnly))
                .WithParameter(Constants.FromGroup, Flag(isFromGroup))
                .WithParameter(Constants.Message, message)
                .WithParameter(Constants.Attachments, attached.Count > 0 ? string.Join(",", attached) : null)
                .WithParameter(Constants.Services, services)
                .WithParameter(Constants.Signed, Flag(isSigned))
                .WithParameter(Constants.PublishDate, publishDate)
                .WithParameter(Constants.Latitude, latitude)
                .WithParameter(Constants.Longitude, longitude)
                .WithParameter(Constants.PlaceId, placeId)
                .WithParameter(Constants.PostId, postId)
                .WithParameter(Constants.Guid, guid)
                .WithParameter(Constants.MarkAsAds, Flag(markAsAds))
                .WithParameter(Constants.CloseComments, Flag(closeComments)), accessToken);
        }

        public Task<Response<long>> SendRequest(string accessToken, long receiverId, string text = null,
            RequestType requestType = RequestType.Invite, string requestName = null,
            bool separateFromOtherRequests = false, string key = null)
        {
            // The receiver goes under the user id parameter, and the request type as its
            // lower-cased name, e.g. RequestType.Invite as invite.
            return Get<long>(new UrlBuilder(Constants.SendRequestUrl)
                .WithParameter(Constants.UserId, receiverId)
                .WithParameter(Constants.Text, text)
                .WithParameter(Constants.TypeName, requestType.ToString().ToLowerInvariant())
                .WithParameter(Constants.Name, requestName)
                .WithParameter(Constants.Key, key)
                .WithParameter(Constants.Separate, Flag(separateFromOtherRequests)), accessToken);
        }

        private Task<Response<T>> Get<T>(UrlBuilder url, string accessToken)
        {
            // Every request gets the token and API version here, so callers never add them;
            // ToString yields the URL text the HTTP client fetches.
            return _httpGetClient.GetAsync<T>(url
                .WithParameter(Constants.AccessToken, accessToken)
                .WithParameter(Constants.VersionName, Constants.VersionValue)
                .ToString());
        }

        /// <summary>
        /// False gives null, not 0: Flag(true) is 1 and Flag(false) is null, so a cleared flag is
        /// treated like an omitted argument.
        /// </summary>
        private static int? Flag(bool value) => value ? 1 : (int?)null;

        private static string NameCase(FriendsNameCase nameCase)
        {
            // Any value not listed, Nominative included, falls to nom.
            switch (nameCase)
            {
                case FriendsNameCase.Genitive: return "gen";
                case FriendsNameCase.Dative: return "dat";
                case FriendsNameCase.Аccusative: return "acc";
                case FriendsNameCase.Instrumental: return "ins";
                case FriendsNameCase.Prepositional: return "abl";
                default: return "nom";
            }
        }
    }
}
