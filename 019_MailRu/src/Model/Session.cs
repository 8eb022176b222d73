/*
 * Holds one authenticated session: the access token, refresh token, user id, granted permissions
 * and app id. The app id is private and is exposed only as PathKey.
 */
using Browser.Ng;

namespace MailRu.Model
{
    public class Session : ISession
    {
        public readonly Token AccessToken;
        public readonly string RefreshToken;
        private readonly string AppId;
        public readonly string UserId;
        /// <summary>
        /// Unlike the other fields, Permissions is writable and may be null, which HasPermission
        /// treats as holding no permissions.
        /// </summary>
        public Permission[] Permissions;

        public Session(Token accessToken, string userId, Permission[] permissions, string refreshToken, string appId)
        {
            AccessToken = accessToken;
            UserId = userId;
            Permissions = permissions;
            RefreshToken = refreshToken;
            AppId = appId;
        }

        public string PathKey => AppId;
    }
}
