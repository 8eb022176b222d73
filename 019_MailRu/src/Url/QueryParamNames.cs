/*
 * Query parameter keys used when UrlBuilder assembles request URLs. UrlBuilder keeps its
 * parameters in a sorted dictionary, so these keys decide the order both of the query and of the
 * string that gets signed. Adding the same key twice to one builder throws.
 */
namespace MailRu.Url
{
    internal class QueryParamNames
    {
        public const string Mobile = "mobile";
        public const string GrantType = "grant_type";
        public const string RefreshToken = "refresh_token";
        public const string ClientSecret = "client_secret";
        public const string Display = "display";
        public const string Vid = "vid";
        public const string Template = "template";
        public const string Offset = "offset";
        public const string Ext = "ext";
        public const string Uids = "uids";
        public const string Url = "url";
        public const string ExtendPermissions = "ext_perm";
        public const string LinkOne = "link1_href";
        public const string LinkOneText = "link1_text";
        public const string LinkTwo = "link2_href";
        public const string LinkTwoText = "link2_text";
        public const string ImageUrl = "img_url";
        public const string UserText = "user_text";
        public const string UserId = "uid";
        public const string Title = "title";
        public const string Description = "description";
        /// <summary>
        /// Signature key. The signing extensions add it after hashing the parameters already
        /// present, so it never covers itself.
        /// </summary>
        public const string Signature = "sig";
        public const string ClientId = "client_id";
        public const string ResponseType = "response_type";
        public const string RedirectUri = "redirect_uri";
        public const string Scope = "scope";
        public const string AppId = "app_id";
        public const string MethodName = "method";
        public const string SessionKey = "session_key";
    }
}
