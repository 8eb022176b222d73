/*
 * Builds the connect request body from the current session token and the two Facebook tokens,
 * reading each provider at the moment Create runs rather than at construction.
 */
using SF.Common.SocialNetwork;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Mobile.Authentication.Facebook.Connect.Model.Dto;

namespace BRITEVEX.Mobile.Authentication.Facebook.Connect.Model
{
    public class FacebookConnectRequestFactory : IFacebookConnectRequestFactory
    {
        private readonly ISessionTokenProvider _sessionTokenProvider;
        private readonly IFacebookTokenProvider _tokenProvider;

        public FacebookConnectRequestFactory(ISessionTokenProvider sessionTokenProvider,
            IFacebookTokenProvider tokenProvider)
        {
            _sessionTokenProvider = sessionTokenProvider;
            _tokenProvider = tokenProvider;
        }

        public ConnectRequest Create()
        {
            // Both token fields are filled whatever the settings say; the shown
            // FacebookTokenProvider leaves any token it has not been given as null.
            return new ConnectRequest()
            {
                sessionToken = _sessionTokenProvider.SessionToken,
                facebookAccessToken = _tokenProvider.AccessToken,
                facebookOpenIdToken = _tokenProvider.AuthorizationToken,
            };
        }
    }
}
