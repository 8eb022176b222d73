/*
 * String constants that name the query parameters used to build request URIs. Several values
 * appear under two names, so changing one spelling means changing its twin as well.
 */
namespace Odnoklassniki.Old.Model.Dto
{
    internal static class QueryParamNames
    {
        public const string ApplicationKey = "application_key";
        public const string Format = "format";
        public const string AccessToken = "access_token";
        public const string JsonMethod = "jsonmethod";
        public const string Json = "json";
        public const string ExternalPermission = "ext_perm";
        public const string MethodName = "method";
        public const string GrantType = "grant_type";
        public const string RefreshToken = "refresh_token";
        public const string Signature = "sig";
        public const string ClientId = "client_id";
        public const string ResponseType = "response_type";
        public const string RedirectUri = "redirect_uri";
        public const string Scope = "scope";
        public const string Fields = "fields";
        public const string Uids = "uids";
        /// <summary>
        /// Same value as AccessToken; both constants stand for one wire parameter.
        /// </summary>
        public const string AccessTokenValue = "access_token";
        public const string AccessTokenExpiration = "expires_in";
        public const string Error = "error";
        public const string Code = "code";
        public const string Type = "type";
        public const string ClientSecret = "client_secret";
        /// <summary>
        /// GrandType has the same value as GrantType.
        /// </summary>
        public const string GrandType = "grant_type";
        /// <summary>
        /// Same value as RefreshToken.
        /// </summary>
        public const string RefreshTokenValue = "refresh_token";
        public const string PostToWallSignature = "st.signature"; //signature for posting user activity (to feed or chat)
        public const string PostToWallCommand = "st.cmd";
        public const string PostToWallAppId = "st.app";
        public const string PostToWallAttachment = "st.attachment";
        public const string PostToWallReturnUrl = "st.return";
    }
}
