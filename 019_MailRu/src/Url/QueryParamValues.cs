/*
 * Fixed values paired with QueryParamNames keys: the response type, mobile display, invite
 * template, mobile flag and refresh grant type.
 */
namespace MailRu.Url
{
    internal class QueryParamValues
    {
        public const string ResponseTypeCodeAndToken = "code_and_token";
        public const string DisplayMobile = "mobile";
        public const string TemplateFriendsInvite = "friends.invite";
        public const string MobileOne = "1";
        public const string GrantTypeRefreshToken = "refresh_token";
    }
}
