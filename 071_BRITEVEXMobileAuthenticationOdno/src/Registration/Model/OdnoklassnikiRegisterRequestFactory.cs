/*
 * Builds the registration request body from the Odnoklassniki access token and uid held by the
 * injected data provider. Unlike the connect factory, it adds no session token.
 */
using BRITEVEX.Mobile.Authentication.Odnoklassniki.Model;
using BRITEVEX.Mobile.Authentication.Odnoklassniki.Registration.Model.Dto;

namespace BRITEVEX.Mobile.Authentication.Odnoklassniki.Registration.Model
{
    public class OdnoklassnikiRegisterRequestFactory : IOdnoklassnikiRegisterRequestFactory
    {
        private readonly IOdnoklassnikiAuthenticationMobileDataProvider _authenticationMobileDataProvider;

        public OdnoklassnikiRegisterRequestFactory(IOdnoklassnikiAuthenticationMobileDataProvider authenticationMobileDataProvider)
        {
            _authenticationMobileDataProvider = authenticationMobileDataProvider;
        }

        /// <summary>
        /// The provider is read on every call, so values set after construction are picked up;
        /// unset values go out as null.
        /// </summary>
        public RegisterRequest Create()
        {
            return new RegisterRequest
            {
                accessToken = _authenticationMobileDataProvider.AccessToken,
                uid = _authenticationMobileDataProvider.Uid
            };
        }
    }
}
