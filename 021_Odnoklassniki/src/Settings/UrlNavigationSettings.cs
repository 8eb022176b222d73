/*
 * Holds the fixed endpoints for OAuth authorization, token exchange and REST calls, plus the
 * success redirect page.
 */
namespace Odnoklassniki.Settings
{
    internal class UrlNavigationSettings
       {
           public string AuthorizationUrl { get; } = @"https://connect.ok.ru/oauth/authorize";
           public string LoginUrl { get; } = @"https://api.ok.ru/oauth/token.do";
           public string RestApiUrl { get; } = @"https://api.ok.ru/fb.do";
           public string SuccessUrl { get; } = @"https://oauth.mycdn.me/blank.html";
        }
}
