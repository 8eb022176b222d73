/*
 * Builds the connect request body by reading the current session token from one injected provider
 * and the Odnoklassniki access token and uid from another. The values are read when Create runs,
 * not when the factory is constructed, so whatever the providers hold at that moment is what gets
 * sent.
 */
using BRITEVEX.Authentication.Model;
using BRITEVEX.Mobile.Authentication.Odnoklassniki.Connect.Model.Dto;
using BRITEVEX.Mobile.Authentication.Odnoklassniki.Model;

namespace BRITEVEX.Mobile.Authentication.Odnoklassniki.Connect.Model
{
    public class OdnoklassnikiConnectRequestFactory : IOdnoklassnikiConnectRequestFactory
    {
        private readonly ISessionTokenProvider _sessionTokenProvider;
        private readonly IOdnoklassnikiAuthenticationMobileDataProvider _authenticationMobileDataProvider;

        public OdnoklassnikiConnectRequestFactory(ISessionTokenProvider sessionTokenProvider, IOdnoklassnikiAuthenticationMobileDataProvider authenticationMobileDataProvider)
        {
            _sessionTokenProvider = sessionTokenProvider;
            _authenticationMobileDataProvider = authenticationMobileDataProvider;
        }

        /// <summary>
        /// Nothing is checked here: an unset token or uid is copied into the request as null.
        /// </summary>
        public ConnectRequest Create()
        {
            return new ConnectRequest
            {
                sessionToken = _sessionTokenProvider.SessionToken,
                okAccessToken = _authenticationMobileDataProvider.AccessToken,
                uid = _authenticationMobileDataProvider.Uid
            };
        }
    }
}
