// Stand-in for the maker's BRITEVEX.Social.Facebook IFacebook wrappers (framework, not in the tree): FacebookFacade and
// FacebookWrapExceptionDecorator, which 133's FacebookModule stacks on 004's AndroidFacebook. Both pass every call through;
// the exception decorator turns failures that are not Facebook's own types into FacebookException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using DynamicConfig;
using EventStreaming;
using Facebook.Common;
using Facebook.Common.Exceptions;
using Facebook.Common.Model;
using SF.Common.SocialNetwork;

namespace BRITEVEX.Social.Facebook
{
    public abstract class FacebookDecorator : IFacebook
    {
        protected readonly IFacebook Inner;

        protected FacebookDecorator(IFacebook inner)
        {
            Inner = inner;
        }

        protected virtual T Call<T>(Func<T> call) => call();

        protected virtual Task<T> CallAsync<T>(Func<Task<T>> call) => call();

        Task CallAsync(Func<Task> call) => CallAsync(async () => { await call(); return true; });

        void Call(Action call) => Call(() => { call(); return true; });

        public string[] GrantedPermissions => Call(() => Inner.GrantedPermissions);
        public string Api => Call(() => Inner.Api);
        public DateTime TokenExpirationTime => Call(() => Inner.TokenExpirationTime);

        public Task<FacebookUser> Authenticate(string[] permissions = null, bool ignoreCachedToken = false) => CallAsync(() => Inner.Authenticate(permissions, ignoreCachedToken));
        public Task<HashSet<string>> RequestNewPermissions(IEnumerable<string> permissions) => CallAsync(() => Inner.RequestNewPermissions(permissions));
        public Task ReauthorizeDataAccess() => CallAsync(() => Inner.ReauthorizeDataAccess());
        public bool IsDataAccessExpired() => Call(() => Inner.IsDataAccessExpired());
        public void UpdateDataProcessingOptions(DataProcessingOptions options) => Call(() => Inner.UpdateDataProcessingOptions(options));
        public Task Logout() => CallAsync(() => Inner.Logout());
        public Task<bool> HasPermission(string permission) => CallAsync(() => Inner.HasPermission(permission));
        public Task<FacebookUser> GetMe(string[] userFields = null) => CallAsync(() => Inner.GetMe(userFields));
        public Task<IEnumerable<FacebookFriend>> GetFriends() => CallAsync(() => Inner.GetFriends());
        public Task<IEnumerable<FacebookFriend>> GetInvitableFriends(IEnumerable<string> excludedIds) => CallAsync(() => Inner.GetInvitableFriends(excludedIds));
        public Task<IEnumerable<string>> GetCurrentPermissionsAsync() => CallAsync(() => Inner.GetCurrentPermissionsAsync());
        public Task<bool> PostToWallViaDialog(string userId, string title, string caption, string description, string imageUrl, string objectUrl, string actionLink) =>
            CallAsync(() => Inner.PostToWallViaDialog(userId, title, caption, description, imageUrl, objectUrl, actionLink));
        public Task<string> PostPictureToStaging(Stream imageStream) => CallAsync(() => Inner.PostPictureToStaging(imageStream));
        public Task<bool> PostOgViaDialog(string ogAction, Dictionary<string, string> ogStoryParams, string ogObject) => CallAsync(() => Inner.PostOgViaDialog(ogAction, ogStoryParams, ogObject));
        public Task<bool> PostOgViaDialog(string ogAction, string ogUrl, string ogObject) => CallAsync(() => Inner.PostOgViaDialog(ogAction, ogUrl, ogObject));
        public Task<T> PostActivity<T>(string appId, Dictionary<string, string> parameters) => CallAsync(() => Inner.PostActivity<T>(appId, parameters));
        public Task<AppRequestResult> SendAppRequest(string title, string message, IEnumerable<string> inviteTokens, string data = null) => CallAsync(() => Inner.SendAppRequest(title, message, inviteTokens, data));
        public Task<AppRequestResult> SendAppRequest(string title, string message, AppRequestFilter filter, string data = null) => CallAsync(() => Inner.SendAppRequest(title, message, filter, data));

        public event Func<Task> DialogOpened
        {
            add => Inner.DialogOpened += value;
            remove => Inner.DialogOpened -= value;
        }

        public event Func<Task> DialogClosed
        {
            add => Inner.DialogClosed += value;
            remove => Inner.DialogClosed -= value;
        }

        public Task<string> FetchDeferredAppLinkData() => CallAsync(() => Inner.FetchDeferredAppLinkData());
        public Task UpdateToken(string accessToken) => CallAsync(() => Inner.UpdateToken(accessToken));
        public void LogEvent(string name, IReadOnlyDictionary<string, string> parameters = null, double valueToSum = 0.0) => Call(() => Inner.LogEvent(name, parameters, valueToSum));
        public string GetAuthenticatedUserPictureUri(string userId, int width, int height, bool useUserAccessToken = false) =>
            Call(() => Inner.GetAuthenticatedUserPictureUri(userId, width, height, useUserAccessToken));
    }

    public class FacebookFacade : FacebookDecorator
    {
        public FacebookFacade(IFacebook facebook) : base(facebook)
        {
        }
    }

    public class FacebookWrapExceptionDecorator : FacebookDecorator
    {
        public FacebookWrapExceptionDecorator(IFacebook facebook, IDynamicConfig dynamicConfig, IEventStreaming eventStreaming,
            ISocialNetworkEventAggregator socialNetworkEventAggregator) : base(facebook)
        {
        }

        protected override T Call<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (Exception e) when (!(e is FacebookException))
            {
                throw new FacebookException(exception: e);
            }
        }

        protected override async Task<T> CallAsync<T>(Func<Task<T>> call)
        {
            try
            {
                return await call();
            }
            catch (Exception e) when (!(e is FacebookException))
            {
                throw new FacebookException(exception: e);
            }
        }
    }

    /// <summary>Registered per signed-in scope by 133's FacebookModule; no caller in the program uses a member of it.</summary>
    public interface IFacebookStatusService
    {
    }

    public class FacebookStatusService : IFacebookStatusService
    {
    }
}
