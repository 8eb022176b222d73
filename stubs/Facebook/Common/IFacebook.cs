// Stand-in for Facebook.Common.IFacebook, the maker's Facebook contract (framework, not in the tree). Members as 004's AndroidFacebook and FacebookActiveObjectDecorator implement them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Facebook.Common.Model;

namespace Facebook.Common
{
    public interface IFacebook
    {
        string[] GrantedPermissions { get; }
        string Api { get; }
        DateTime TokenExpirationTime { get; }

        Task<FacebookUser> Authenticate(string[] permissions = null, bool ignoreCachedToken = false);
        Task<HashSet<string>> RequestNewPermissions(IEnumerable<string> permissions);
        Task ReauthorizeDataAccess();
        bool IsDataAccessExpired();
        void UpdateDataProcessingOptions(DataProcessingOptions options);
        Task Logout();
        Task<bool> HasPermission(string permission);

        Task<FacebookUser> GetMe(string[] userFields = null);
        Task<IEnumerable<FacebookFriend>> GetFriends();
        Task<IEnumerable<FacebookFriend>> GetInvitableFriends(IEnumerable<string> excludedIds);
        Task<IEnumerable<string>> GetCurrentPermissionsAsync();

        Task<bool> PostToWallViaDialog(string userId, string title, string caption, string description, string imageUrl, string objectUrl, string actionLink);
        Task<string> PostPictureToStaging(Stream imageStream);
        Task<bool> PostOgViaDialog(string ogAction, Dictionary<string, string> ogStoryParams, string ogObject);
        Task<bool> PostOgViaDialog(string ogAction, string ogUrl, string ogObject);
        Task<T> PostActivity<T>(string appId, Dictionary<string, string> parameters);

        Task<AppRequestResult> SendAppRequest(string title, string message, IEnumerable<string> inviteTokens, string data = null);
        Task<AppRequestResult> SendAppRequest(string title, string message, AppRequestFilter filter, string data = null);

        event Func<Task> DialogOpened;
        event Func<Task> DialogClosed;

        Task<string> FetchDeferredAppLinkData();
        Task UpdateToken(string accessToken);
        void LogEvent(string name, IReadOnlyDictionary<string, string> parameters = null, double valueToSum = 0.0);
        string GetAuthenticatedUserPictureUri(string userId, int width, int height, bool useUserAccessToken = false);
    }
}
