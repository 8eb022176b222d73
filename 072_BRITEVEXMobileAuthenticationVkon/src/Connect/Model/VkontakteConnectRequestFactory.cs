/*
 * Assembles the connect request from two sources: the session token from ISessionTokenProvider,
 * and the access token and userSnId from the VKontakte mobile data provider.
 */
using BRITEVEX.Authentication.Model;
using BRITEVEX.Mobile.Authentication.Vkontakte.Connect.Model.Dto;
using BRITEVEX.Mobile.Authentication.Vkontakte.Model;

namespace BRITEVEX.Mobile.Authentication.Vkontakte.Connect.Model
{
    public class VkontakteConnectRequestFactory : IVkontakteConnectRequestFactory
    {
        private readonly ISessionTokenProvider _sessionTokenProvider;
        private readonly IVkontakteAuthenticationMobileDataProvider _authenticationMobileDataProvider;

        public VkontakteConnectRequestFactory(ISessionTokenProvider sessionTokenProvider, IVkontakteAuthenticationMobileDataProvider authenticationMobileDataProvider)
        {
            _sessionTokenProvider = sessionTokenProvider;
            _authenticationMobileDataProvider = authenticationMobileDataProvider;
        }

        /// <summary>
        /// Reads all three values on each call rather than caching them, so every request carries
        /// whatever the providers hold at that moment; nothing here checks for null.
        /// </summary>
        public ConnectRequest Create()
        {
            return new ConnectRequest
            {
                sessionToken = _sessionTokenProvider.SessionToken,
                accessToken = _authenticationMobileDataProvider.AccessToken,
                userSnId = _authenticationMobileDataProvider.UserSnId
            };
        }
    }
}
