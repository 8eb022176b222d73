/*
 * Builds the connect body from the current session token and the identity token in the shared
 * register-data holder.
 */
using BRITEVEX.Authentication.Model;
using BRITEVEX.Mobile.Authentication.AppleSignIn.Connect.Model.Dto;
using BRITEVEX.Mobile.Authentication.AppleSignIn.Model;

namespace BRITEVEX.Mobile.Authentication.AppleSignIn.Connect.Model
{
    public class AppleSignInConnectRequestFactory : IAppleSignInConnectRequestFactory
    {
        private readonly ISessionTokenProvider _sessionTokenProvider;
        private readonly IAppleSignInRegisterDataProvider _accessTokenProvider;

        public AppleSignInConnectRequestFactory(ISessionTokenProvider sessionTokenProvider, IAppleSignInRegisterDataProvider accessTokenProvider)
        {
            _sessionTokenProvider = sessionTokenProvider;
            _accessTokenProvider = accessTokenProvider;
        }

        /// <summary>
        /// Both values are read when Create runs, so they must be set before the conveyor builds
        /// the request. An unset value stays null.
        /// </summary>
        public ConnectRequest Create() => new ConnectRequest {sessionToken = _sessionTokenProvider.SessionToken, identityToken = _accessTokenProvider.IdentityToken};
    }
}
