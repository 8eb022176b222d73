/*
 * Builds the refresh request body. There is no registration session here, so the client type name
 * is looked up from the mode supplied by the last-registration-mode provider. Every other client
 * field comes from ILoginRequestDataProvider, as in LoginRequestFactory, so the two bodies differ
 * only in their token field. LoginServiceApi takes this factory as a concrete class rather than
 * through an interface.
 */
using BRITEVEX.Authentication.Login.Model.Dto;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Authentication.Login.Model
{
    public class RefreshRequestFactory
    {
        private readonly ILoginRequestDataProvider _loginRequestDataProvider;
        
        private readonly ILastRegistrationModeProvider _lastRegistrationModeProvider;

        private readonly IClientTypeNameProvider _clientTypeNameProvider;

        public RefreshRequestFactory(ILoginRequestDataProvider loginRequestDataProvider, ILastRegistrationModeProvider lastRegistrationModeProvider, IClientTypeNameProvider clientTypeNameProvider)
        {
            _loginRequestDataProvider = loginRequestDataProvider;
            _lastRegistrationModeProvider = lastRegistrationModeProvider;
            _clientTypeNameProvider = clientTypeNameProvider;
        }

        /// <summary>
        /// The refreshToken argument is copied into the body as given, with no check for null or
        /// empty.
        /// </summary>
        public RefreshRequest Create(string refreshToken)
        {
            return new RefreshRequest
            {
                refreshToken = refreshToken,
                clientType = _clientTypeNameProvider.GetClientTypeName(_lastRegistrationModeProvider.LastRegistrationMode),
                clientVersion = _loginRequestDataProvider.ClientVersion,
                clientLanguage = _loginRequestDataProvider.ClientLanguage,
                timeZone = _loginRequestDataProvider.TimeZone,
                platformType = _loginRequestDataProvider.PlatformType,
                containerType = _loginRequestDataProvider.ContainerType,
                marketType = _loginRequestDataProvider.MarketType
            };
        }
    }
}
