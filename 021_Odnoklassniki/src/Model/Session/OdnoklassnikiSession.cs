/*
 * Immutable session value that holds the access token, the refresh token, the granted permissions
 * and the app id, which is exposed as PathKey for session storage.
 */
using Browser.Ng;
using Odnoklassniki.Api.Model;

namespace Odnoklassniki.Model.Session
{
    public class OdnoklassnikiSession : ISession, IOdnoklassnikiSession
    {
        public OdnoklassnikiSession(AccessToken accessToken, Permission[] permissions, string refreshToken, string appId)
        {
            AccessToken = accessToken;
            Permissions = permissions;
            RefreshToken = refreshToken;
            PathKey = appId;
        }

        public AccessToken AccessToken { get; }
        public string RefreshToken { get; }
        public Permission[] Permissions { get; }
        public string PathKey { get; }

        public override string ToString()
        {
            // The text includes the refresh token verbatim and the access token through its own
            // ToString; the permissions and PathKey are left out.
            return $"OdnoklassnikiSession - {nameof(AccessToken)}: {AccessToken}, {nameof(RefreshToken)}: {RefreshToken}.";
        }
    }
}
