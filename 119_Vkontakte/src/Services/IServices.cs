/*
 * Declares the contracts between the VK layers: an HTTP GET client that returns typed responses, a
 * stream serializer, an authorizer that logs in with requested permissions and logs out, and the
 * API client. Each API client method takes an access token first, then mostly optional parameters.
 * Every call is asynchronous, and the HTTP and API calls wrap their data in Response<T>.
 */
namespace Vkontakte.Services
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;
    using DTOs.Input;
    using DTOs.Output;

    internal interface IHttpGetClient
    {
        Task<Response<T>> GetAsync<T>(string url);
    }

    internal interface ISerializer
    {
        /// <summary>
        /// The class constraint limits both methods to reference types.
        /// </summary>
        void Serialize<T>(Stream serializationStream, T serializationObject) where T : class;

        T Deserialize<T>(Stream serializationStream) where T : class;
    }

    internal interface IAuthorizer
    {
        /// <summary>
        /// The requested rights arrive as one combined flags value, for example Friends | Wall.
        /// </summary>
        Task<UserSession> Login(VkontaktePermissions vkontaktePermissions);

        Task Logout();
    }

    internal interface IVkontakteClient
    {
        Task<Response<List<User>>> GetUsers(string accessToken, ICollection<long> userIds = null, FriendsNameCase nameCase = FriendsNameCase.Nominative);

        Task<Response<UserProfile>> GetProfileInfo(string accessToken);

        Task<Response<ItemsCollection<Friend>>> GetFriends(string accessToken, long? userId = null,
            FriendOrder order = FriendOrder.Random, long? listId = null, int? count = null, int? offset = null,
            FriendsNameCase nameCase = FriendsNameCase.Nominative);

        Task<Response<ItemsCollection<MinUser>>> GetFriendsList(string accessToken, int? count = null, int? offset = null, RequestType type = RequestType.Invite);

        /// <summary>
        /// The app's rights come back as the same flags type that Login takes.
        /// </summary>
        Task<Response<VkontaktePermissions>> GetAppPermisions(string accessToken, long? userId = null);

        /// <summary>
        /// Every parameter after the token has a default, so a call needs only the token.
        /// </summary>
        Task<Response<Post>> Post(string accessToken, string message = null, string link = null,
            IEnumerable<Attachment> attachments = null, bool isFriendsOnly = false,
            bool isFromGroup = false, long? ownerId = null, string services = null,
            bool isSigned = false, DateTime? publishDate = null, float? latitude = null,
            float? longitude = null, long? placeId = null, long? postId = null, string guid = null,
            bool markAsAds = false, bool closeComments = false);

        /// <summary>
        /// Only the token and receiverId are required; the request kind defaults to Invite.
        /// </summary>
        Task<Response<long>> SendRequest(string accessToken, long receiverId, string text = null,
            RequestType requestType = RequestType.Invite, string requestName = null,
            bool separateFromOtherRequests = false, string key = null);
    }
}
