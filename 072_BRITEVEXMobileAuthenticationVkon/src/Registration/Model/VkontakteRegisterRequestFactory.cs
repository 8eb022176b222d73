/*
 * Builds the registration request from the VKontakte mobile data provider alone; unlike the
 * connect factory, it takes no session token provider.
 */
using BRITEVEX.Mobile.Authentication.Vkontakte.Model;
using BRITEVEX.Mobile.Authentication.Vkontakte.Registration.Model.Dto;

namespace BRITEVEX.Mobile.Authentication.Vkontakte.Registration.Model
{
    public class VkontakteRegisterRequestFactory : IVkontakteRegisterRequestFactory
    {
        private readonly IVkontakteAuthenticationMobileDataProvider _authenticationMobileDataProvider;

        public VkontakteRegisterRequestFactory(IVkontakteAuthenticationMobileDataProvider authenticationMobileDataProvider)
        {
            _authenticationMobileDataProvider = authenticationMobileDataProvider;
        }
        
        /// <summary>
        /// Reads both values on every call, so a token refreshed in the provider shows up in the
        /// next request body.
        /// </summary>
        public RegisterRequest Create()
        {
            return new RegisterRequest
            {
                accessToken = _authenticationMobileDataProvider.AccessToken,
                userSnId = _authenticationMobileDataProvider.UserSnId
            };
        }
    }
}
