/*
 * Mutable holder of the Facebook access and authorization tokens; both start as null.
 */
using SF.Common.SocialNetwork;

namespace BRITEVEX.Mobile.Authentication.Facebook.Model
{
    public class FacebookTokenProvider : IFacebookTokenProvider
    {
        public string AccessToken { get; set; }
        public string AuthorizationToken { get; set; }
    }
}
