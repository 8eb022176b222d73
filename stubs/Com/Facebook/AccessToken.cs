// Stand-in for Com.Facebook.AccessToken (Facebook Android SDK): the token the stand-in's login issues, and the SDK's current one.
using System;
using System.Collections.Generic;

namespace Com.Facebook
{
    public class AccessToken : Java.Lang.Object
    {
        public AccessToken(string token, string userId, ICollection<string> permissions, ICollection<string> declinedPermissions,
            DateTime expiresUtc, DateTime dataAccessExpiresUtc)
        {
            Token = token;
            UserId = userId;
            Permissions = permissions;
            DeclinedPermissions = declinedPermissions;
            Expires = new Java.Util.Date(expiresUtc);
            DataAccessExpirationTime = new Java.Util.Date(dataAccessExpiresUtc);
        }

        /// <summary>
        /// Setting this only keeps the token in memory, whereas the SDK also saves it to its token
        /// cache and announces the change.
        /// </summary>
        public static AccessToken CurrentAccessToken { get; set; }

        public string Token { get; }
        public string UserId { get; }
        public ICollection<string> Permissions { get; }
        public ICollection<string> DeclinedPermissions { get; }
        public Java.Util.Date Expires { get; }
        public Java.Util.Date DataAccessExpirationTime { get; }
        public bool IsExpired => !Expires.After(new Java.Util.Date());
        public bool IsDataAccessExpired => !DataAccessExpirationTime.After(new Java.Util.Date());
    }
}
