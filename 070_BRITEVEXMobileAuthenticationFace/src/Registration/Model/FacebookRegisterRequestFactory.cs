/*
 * Builds the registration body as a UniformRequest holding the two Facebook tokens, read from the
 * shared token provider when Create runs; unlike the connect body, it carries no session token.
 */
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.SocialNetwork;

namespace BRITEVEX.Mobile.Authentication.Facebook.Registration.Model
{
    public class FacebookRegisterRequestFactory : IFacebookRegisterRequestFactory
    {
        private readonly IFacebookTokenProvider _tokenProvider;

        public FacebookRegisterRequestFactory(IFacebookTokenProvider tokenProvider)
        {
            _tokenProvider = tokenProvider;
        }

        public UniformRequest Create()
        {
            return new UniformRequest()
                .WithField("facebookAccessToken", _tokenProvider.AccessToken)
                .WithField("facebookOpenIdToken", _tokenProvider.AuthorizationToken);
        }
    }
}
