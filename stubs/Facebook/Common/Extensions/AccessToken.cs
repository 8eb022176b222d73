// Stand-in for the maker's Facebook.Common access-token model and its IFacebookApi extensions (framework, not in the tree).
// The model is declared here, not in Facebook.Common.Model: 004's AndroidFacebookApi imports both Com.Facebook and
// Facebook.Common(.Model) and names the SDK's AccessToken unqualified, while AndroidFacebook reaches this one through its
// Facebook.Common.Extensions using.
using System;
using System.Linq;
using System.Threading.Tasks;
using Facebook.Common.Exceptions;

namespace Facebook.Common.Extensions
{
    public class AccessToken
    {
        public AccessToken(string token, bool isLimited, DateTime expirationTime, DateTime dataAccessExpirationTime)
        {
            Token = token;
            IsLimited = isLimited;
            ExpirationTime = expirationTime;
            DataAccessExpirationTime = dataAccessExpirationTime;
        }

        public string Token { get; }
        public bool IsLimited { get; }
        public DateTime ExpirationTime { get; }
        public DateTime DataAccessExpirationTime { get; }
    }

    public static class FacebookApiExtensions
    {
        /// <summary>Asks Facebook for the user's current permissions and throws FacebookNoPermissionException when permission is not granted.</summary>
        public static async Task CheckRemotePermission(this IFacebookApi api, string accessToken, string permission)
        {
            var granted = await api.GetCurrentPermissions(accessToken);
            if (!granted.Contains(permission))
                throw new FacebookNoPermissionException(new[] { permission });
        }
    }
}
