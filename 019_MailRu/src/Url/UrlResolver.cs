/*
 * Turns settings and per-call values into complete URLs for authentication, the REST methods, the
 * invite popup and token refresh. Every REST URL starts from RestApiUrl with the app id, method
 * name and access token, then adds its method-specific parameters. It is then signed with the user
 * id and the private key from settings. Because the builder sorts parameters, the order of calls
 * in a chain does not change the URL, but a parameter added after the signing step is left out of
 * the hash.
 */
using System.Linq;
using MailRu.Model;

namespace MailRu.Url
{
    internal class UrlResolver
    {
        private readonly IMailRuSettings _settings;

        public UrlResolver(IMailRuSettings settings) => _settings = settings;

        /// <summary>
        /// Authorization page URL, with no signature. The requested permissions go into scope as a
        /// comma list: Photos and Stream give photos,stream, and an empty array gives an empty
        /// scope.
        /// </summary>
        public string GetAuthenticationUrl(params Permission[] permissions)
        {
            return new UrlBuilder(_settings.LoginUrl)
                .WithParam(QueryParamNames.ClientId, _settings.AppId)
                .WithParam(QueryParamNames.ResponseType, QueryParamValues.ResponseTypeCodeAndToken)
                .WithParam(QueryParamNames.RedirectUri, _settings.SuccessUrl)
                .WithParam(QueryParamNames.Display, QueryParamValues.DisplayMobile)
                .WithParam(QueryParamNames.Scope, string.Join(",", permissions.Select(x => x.ToStringPermission())))
                .Build();
        }

        /// <summary>
        /// User info for the session's own user: no uids parameter is added, unlike GetFriendInfo,
        /// which uses the same method name.
        /// </summary>
        public string GetCurrentUserInfoUrl(string accessToken, string userId)
        {
            return new UrlBuilder(_settings.RestApiUrl)
                .WithMandatoryFields(_settings.AppId, MethodNames.UsersGetInfo, accessToken)
                .WithClient2ServerSignature(userId, _settings.PrivateKey)
                .Build();
        }

        /// <summary>
        /// Guestbook post: uid and the message, sent as description, are always added, while the
        /// optional fields are dropped when null. Every parameter is added before signing, so all
        /// of them fall inside the hash.
        /// </summary>
        public string GetPostToWallUrl(string accessToken, string userId, string description, string title, string userText, string imageUrl, string linkOne, string linkOneText, string linkTwo, string linkTwoText)
        {
            return new UrlBuilder(_settings.RestApiUrl)
                .WithMandatoryFields(_settings.AppId, MethodNames.GuestBookPost, accessToken)
                .WithParam(QueryParamNames.UserId, userId)
                .WithParam(QueryParamNames.Description, description)
                .WithNotNullParam(QueryParamNames.Title, title)
                .WithNotNullParam(QueryParamNames.UserText, userText)
                .WithNotNullParam(QueryParamNames.ImageUrl, imageUrl)
                .WithNotNullParam(QueryParamNames.LinkOne, linkOne)
                .WithNotNullParam(QueryParamNames.LinkOneText, linkOneText)
                .WithNotNullParam(QueryParamNames.LinkTwo, linkTwo)
                .WithNotNullParam(QueryParamNames.LinkTwoText, linkTwoText)
                .WithClient2ServerSignature(userId, _settings.PrivateKey)
                .Build();
        }

        /// <summary>
        /// Sends a single permission name in ext_perm; ToStringPermission throws for an unknown
        /// value before any URL is built.
        /// </summary>
        public string GetAppPermissionUrl(string accessToken, string userId, Permission permissions)
        {
            return new UrlBuilder(_settings.RestApiUrl)
                .WithMandatoryFields(_settings.AppId, MethodNames.UserHasAppPermission, accessToken)
                .WithParam(QueryParamNames.ExtendPermissions, permissions.ToStringPermission())
                .WithClient2ServerSignature(userId, _settings.PrivateKey)
                .Build();
        }

        /// <summary>
        /// Link share: url is always added, the caller's message goes to description, and null
        /// optional values are skipped.
        /// </summary>
        public string GetShareLinkUrl(string accessToken, string userId, string url, string title, string description, string imageUrl, string userText)
        {
            return new UrlBuilder(_settings.RestApiUrl)
                .WithMandatoryFields(_settings.AppId, MethodNames.StreamShare, accessToken)
                .WithParam(QueryParamNames.Url, url)
                .WithNotNullParam(QueryParamNames.Description, description)
                .WithNotNullParam(QueryParamNames.Title, title)
                .WithNotNullParam(QueryParamNames.ImageUrl, imageUrl)
                .WithNotNullParam(QueryParamNames.UserText, userText)
                .WithClient2ServerSignature(userId, _settings.PrivateKey)
                .Build();
        }

        /// <summary>
        /// The ids are joined with commas into uids, so 1, 2 and 3 give 1,2,3.
        /// </summary>
        public string GetFriendInfo(string accessToken, string userId, string[] ids)
        {
            return new UrlBuilder(_settings.RestApiUrl)
                .WithMandatoryFields(_settings.AppId, MethodNames.UsersGetInfo, accessToken)
                .WithParam(QueryParamNames.Uids, string.Join(",", ids))
                .WithClient2ServerSignature(userId, _settings.PrivateKey)
                .Build();
        }

        /// <summary>
        /// Friends list: ext is sent as the enum's integer value and offset as decimal text, for
        /// example 0.
        /// </summary>
        public string GetFriendsUrl(string accessToken, string userId, int offset, FriendsExt ext)
        {
            return new UrlBuilder(_settings.RestApiUrl)
                .WithMandatoryFields(_settings.AppId, MethodNames.FriendsGet, accessToken)
                .WithFriendExt(ext)
                .WithParam(QueryParamNames.Offset, offset.ToString())
                .WithClient2ServerSignature(userId, _settings.PrivateKey)
                .Build();
        }

        /// <summary>
        /// Same shape as GetFriendsUrl but with the app-users method and no offset.
        /// </summary>
        public string GetInAppFriendsUrl(string accessToken, string userId, FriendsExt ext)
        {
            return new UrlBuilder(_settings.RestApiUrl)
                .WithMandatoryFields(_settings.AppId, MethodNames.FriendsGetAppUsers, accessToken)
                .WithFriendExt(ext)
                .WithClient2ServerSignature(userId, _settings.PrivateKey)
                .Build();
        }

        /// <summary>
        /// Same shape as GetFriendsUrl but with the online-friends method and no offset.
        /// </summary>
        public string GetOnlineFriendsUrl(string accessToken, string userId, FriendsExt ext)
        {
            return new UrlBuilder(_settings.RestApiUrl)
                .WithMandatoryFields(_settings.AppId, MethodNames.FriendsGetOnline, accessToken)
                .WithFriendExt(ext)
                .WithClient2ServerSignature(userId, _settings.PrivateKey)
                .Build();
        }

        /// <summary>
        /// The invite popup URL starts from JsApiUrl rather than RestApiUrl.
        /// </summary>
        public string GetInviteFriendsUrl(string accessToken, string userId)
        {
            return new UrlBuilder(_settings.JsApiUrl)
                .WithMandatoryFields(_settings.AppId, MethodNames.JsApiPopup, accessToken)
                .WithParam(QueryParamNames.Template, QueryParamValues.TemplateFriendsInvite)
                .WithParam(QueryParamNames.Mobile, QueryParamValues.MobileOne)
                .WithClient2ServerSignature(userId, _settings.PrivateKey)
                .WithParam(QueryParamNames.Vid, userId)
                .Build();
        }

        /// <summary>
        /// Refresh-token URL: a fixed endpoint with no signature; the app id comes from the caller,
        /// while the secret still comes from settings.
        /// </summary>
        public string PostRefreshToken(string sessionRefreshToken, string settingsAppId)
        {
            return new UrlBuilder("https://appsmail.ru/oauth/token")
                .WithParam(QueryParamNames.ClientId, settingsAppId)
                .WithParam(QueryParamNames.GrantType, QueryParamValues.GrantTypeRefreshToken)
                .WithParam(QueryParamNames.RefreshToken, sessionRefreshToken)
                .WithParam(QueryParamNames.ClientSecret, _settings.PrivateKey)
                .Build();
        }
    }
}
