/*
 * Builds the login request body from a registration session and client data. The login token comes
 * from the session, and the client type name is looked up from the session's registration mode.
 * Version, language, time zone, platform, container and market come from the request data
 * provider. LoginServiceApi calls it each time the conveyor invokes the body delegate.
 */
using BRITEVEX.Authentication.Login.Model.Dto;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Registration.Model;

namespace BRITEVEX.Authentication.Login.Model
{
    public class LoginRequestFactory : ILoginRequestFactory
    {
        private readonly ILoginRequestDataProvider _loginRequestDataProvider;
        private readonly IClientTypeNameProvider _clientTypeNameProvider;

        public LoginRequestFactory(ILoginRequestDataProvider loginRequestDataProvider, IClientTypeNameProvider clientTypeNameProvider)
        {
            _loginRequestDataProvider = loginRequestDataProvider;
            _clientTypeNameProvider = clientTypeNameProvider;
        }

        public LoginRequest Create(RegistrationSession registrationSession)
        {
            return new LoginRequest
            {
                loginToken = registrationSession.LoginToken.Token,
                clientType = _clientTypeNameProvider.GetClientTypeName(registrationSession.LastRegistrationMode),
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
