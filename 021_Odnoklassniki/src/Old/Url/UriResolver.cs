/*
 * Builds every URL the client sends: the authorization page, the code and refresh-token exchanges,
 * the wall-post widget and signed REST API calls. Each method fills a UrlBuilder, which writes
 * parameters in key order, and adds a signature from UrlBuilderExtension where the endpoint needs
 * one. REST calls share the application key, access token and JSON format fields. Their signature
 * must be computed over the same method name and extra values that go into the URL. The client id
 * and keys come from IOdnoklassnikiSettings, and the endpoints and redirect target from
 * UrlNavigationSettings.
 */
using System.Linq;
using Odnoklassniki.Api.Model;
using Odnoklassniki.Api.Settings;
using Odnoklassniki.Model.Dto;
using Odnoklassniki.Old.Model.Dto;
using Odnoklassniki.Settings;
using Odnoklassniki.Utilities;

namespace Odnoklassniki.Old.Url
{
    internal class UriResolver : IFriendsUriResolver
    {
        private readonly IOdnoklassnikiSettings _settings;
        private readonly UrlNavigationSettings _navigationSettings;

        public UriResolver(IOdnoklassnikiSettings settings, UrlNavigationSettings navigationSettings)
        {
            _settings = settings;
            _navigationSettings = navigationSettings;
        }

        /// <summary>
        /// Permissions become upper-case scope names joined by plain commas, and an empty list
        /// gives an empty scope value. UrlBuilder adds no encoding, so the redirect URI appears
        /// exactly as it is stored in settings.
        /// </summary>
        public string GetAuthenticationUrl(params Permission[] permissions)
        {
            return new UrlBuilder(_navigationSettings.AuthorizationUrl)
                .WithParam("client_id", _settings.AppId)
                .WithParam("response_type", "code")
                .WithParam("redirect_uri", _navigationSettings.SuccessUrl)
                .WithParam("scope", string.Join(",", permissions.Select(x => x.ToStringPermission())))
                .Build();
        }

        /// <summary>
        /// Sends the same redirect_uri as the authorization request, because the code exchange is
        /// paired with it. AuthenticationDialogController POSTs this URL, and the private key
        /// travels in the query as client_secret.
        /// </summary>
        public string Login(string code)
        {
            return new UrlBuilder(_navigationSettings.LoginUrl)
                .WithParam("client_id", _settings.AppId)
                .WithParam("code", code)
                .WithParam("client_secret", _settings.PrivateKey)
                .WithParam("redirect_uri", _navigationSettings.SuccessUrl)
                .WithParam("grant_type", "authorization_code")
                .Build();
        }

        /// <summary>
        /// The sig value covers application_key, format and method in key order, followed by the
        /// session secret (MD5 of the access token plus the private key). access_token is a URL
        /// parameter but is not part of the prehash.
        /// </summary>
        public string GetCurrentUserInfoUrl(string accessToken)
        {
            return new UrlBuilder(_navigationSettings.RestApiUrl)
                .WithMandatoryFields(_settings.PublicKey, accessToken)
                .WithParam("method", MethodNames.CurrentUser)
                .WithClient2ServerSignature(accessToken, _settings.PublicKey, _settings.PrivateKey, MethodNames.CurrentUser)
                .Build();
        }

        /// <summary>
        /// The attachment is the formatted JSON, UTF-8-encoded and then Base64-encoded, and the
        /// same string is used for both the parameter and the signature.
        /// </summary>
        public string GetPostToWallUrl(string text, string url)
        {
            // UTF-8 encoding keeps any character outside ASCII in the text or URL intact.
            var attachment = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(string.Format(Model.Constants.PostToWallAttachment, EscapeJson(text), EscapeJson(url))));
            // Only st.attachment and st.return are signed, with the private key appended; st.app
            // and st.cmd are in the URL but outside the signature.
            return new UrlBuilder(Model.Constants.ConnectUrl + "/dk")
                .WithParam("st.cmd", "WidgetMediatopicPost")
                .WithParam("st.app", _settings.AppId)
                .WithParam("st.attachment", attachment)
                .WithParam("st.return", _navigationSettings.SuccessUrl)
                .GetPostToWallSecretKey(attachment, _settings.PrivateKey, _navigationSettings.SuccessUrl)
                .Build();
        }

        /// <summary>
        /// Uses the five-argument signature overload, whose order is access token, secret key,
        /// public key. The arguments follow that order, and ext_perm falls between application_key
        /// and format in the prehash, matching key order.
        /// </summary>
        public string GetAppPermissionUrl(string accessToken, string permission)
        {
            return new UrlBuilder(_navigationSettings.RestApiUrl)
                .WithMandatoryFields(_settings.PublicKey, accessToken)
                .WithParam("ext_perm", permission)
                .WithParam("method", MethodNames.AppPermission)
                .WithClient2ServerSignature(accessToken, _settings.PrivateKey, _settings.PublicKey, permission, MethodNames.AppPermission)
                .Build();
        }

        public string GetFriendsIdsUri(string accessToken)
        {
            return new UrlBuilder(_navigationSettings.RestApiUrl)
                .WithMandatoryFields(_settings.PublicKey, accessToken)
                .WithParam("method", MethodNames.UserFriendsIds)
                .WithClient2ServerSignature(accessToken, _settings.PublicKey, _settings.PrivateKey, MethodNames.UserFriendsIds)
                .Build();
        }

        /// <summary>
        /// fields gets a one-element array, so Join returns GetFields() unchanged with its
        /// comma-space separators. In the URL the uids are joined with %2C, while the signature
        /// prehash joins the same uids with plain commas. An empty uids array gives an empty uids
        /// value.
        /// </summary>
        public string GetFriendsUri(string accessToken, string[] uids)
        {
            return new UrlBuilder(_navigationSettings.RestApiUrl)
                .WithMandatoryFields(_settings.PublicKey, accessToken)
                .WithParam("method", MethodNames.UserFriends)
                .WithParam("fields", string.Join("%2C%20", new[] { UserFields.GetFields() }))
                .WithParam("uids", string.Join("%2C", uids.Select(x => x.ToString())))
                .WithClient2ServerGetUserFriendsSignature(accessToken, _settings.PublicKey, _settings.PrivateKey, MethodNames.UserFriends, uids)
                .Build();
        }

        /// <summary>
        /// Signed the same way as GetCurrentUserInfoUrl; only the method name differs.
        /// </summary>
        public string GetInAppFriendsUri(string accessToken)
        {
            return new UrlBuilder(_navigationSettings.RestApiUrl)
                .WithMandatoryFields(_settings.PublicKey, accessToken)
                .WithParam("method", MethodNames.UserAppFriends)
                .WithClient2ServerSignature(accessToken, _settings.PublicKey, _settings.PrivateKey, MethodNames.UserAppFriends)
                .Build();
        }

        /// <summary>
        /// Same shape as GetInAppFriendsUri, with the online-friends method name.
        /// </summary>
        public string GetOnlineFriendsUri(string accessToken)
        {
            return new UrlBuilder(_navigationSettings.RestApiUrl)
                .WithMandatoryFields(_settings.PublicKey, accessToken)
                .WithParam("method", MethodNames.UserOnlineFriends)
                .WithClient2ServerSignature(accessToken, _settings.PublicKey, _settings.PrivateKey, MethodNames.UserOnlineFriends)
                .Build();
        }

        /// <summary>
        /// Same shape again, with the app-invite method name; no invite-specific parameters are
        /// added.
        /// </summary>
        public string GetInviteFriendsUri(string accessToken)
        {
            return new UrlBuilder(_navigationSettings.RestApiUrl)
                .WithMandatoryFields(_settings.PublicKey, accessToken)
                .WithParam("method", MethodNames.AppInvite)
                .WithClient2ServerSignature(accessToken, _settings.PublicKey, _settings.PrivateKey, MethodNames.AppInvite)
                .Build();
        }

        /// <summary>
        /// Takes client_id from the settingsAppId argument rather than the configured AppId, and
        /// unlike Login it sends no redirect_uri.
        /// </summary>
        public string PostRefreshToken(string sessionRefreshToken, string settingsAppId)
        {
            return new UrlBuilder(_navigationSettings.LoginUrl)
                .WithParam("client_id", settingsAppId)
                .WithParam("grant_type", "refresh_token")
                .WithParam("refresh_token", sessionRefreshToken)
                .WithParam("client_secret", _settings.PrivateKey)
                .Build();
        }

        /// <summary>
        /// Backslashes are escaped before quotes so that the backslash added for a quote is not
        /// doubled again: say "hi" becomes say \"hi\". A null value is returned as null, and
        /// string.Format renders it as empty text.
        /// </summary>
        private static string EscapeJson(string value)
        {
            return value == null ? value : value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}
