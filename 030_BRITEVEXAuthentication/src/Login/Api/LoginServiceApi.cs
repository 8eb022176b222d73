/*
 * Wraps three login-service calls on top of a request conveyor. Login and refresh post JSON bodies
 * through a communicator built from the version-two host. The user-session lookup sends a GET
 * through a communicator built from the version-one host. Request bodies are produced on demand by
 * the injected factories and serialized with Json.NET. Each method returns the raw ApiResponse for
 * LoginService to interpret.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Login.Model.Dto;
using BRITEVEX.Authentication.Registration.Model;
using BRITEVEX.Contracts.Api;

namespace BRITEVEX.Authentication.Login.Api
{
    public class LoginServiceApi : ILoginServiceApi
    {
        private readonly IRequestConveyor _requestConveyor;
        
        private readonly RpcAddress _loginRpc;
        private readonly RpcAddress _refreshRpc;
        
        private readonly ILoginRequestFactory _loginRequestFactory;
        private readonly RefreshRequestFactory _refreshRequestFactory;
        
        private readonly IServerCommunicator _loginServiceCommunicator;

        public LoginServiceApi(
            IServerCommunicatorBuilder communicatorBuilder,
            IRequestConveyor requestConveyor,
            ILoginRequestFactory loginRequestFactory,
            RefreshRequestFactory refreshRequestFactory,
            ILoginHostResolver hostResolver)
        {
            _requestConveyor = requestConveyor;
            _loginRequestFactory = loginRequestFactory;
            _refreshRequestFactory = refreshRequestFactory;

            // Kept as a field because GetMe builds a fresh address on this communicator for every
            // call.
            _loginServiceCommunicator = communicatorBuilder.Build(hostResolver.LoginV1, ServerCommunicatorType.InternetCommunicator);
            
            // This second communicator is used only to build the login and refresh addresses
            // below, so it needs no field of its own.
            var loginServiceCommunicator = communicatorBuilder.Build(hostResolver.LoginV2, ServerCommunicatorType.InternetCommunicator);
            // Both addresses are created once and reused. WithExpectNonSuccessStatusCode is set on
            // each of them but not on the me address built in GetMe.
            _loginRpc = new RpcAddress(loginServiceCommunicator, "login", RequestPlacement.Body, HttpMethod.Post).WithExpectNonSuccessStatusCode();
            _refreshRpc = new RpcAddress(loginServiceCommunicator, "refresh", RequestPlacement.Body, HttpMethod.Post).WithExpectNonSuccessStatusCode();
        }

        public Task<ApiResponse<LoginResponse>> Login(RegistrationSession registrationSession)
        {
            // The body is passed as a delegate, so the factory runs only when the conveyor invokes
            // it, not when Login is called.
            return _requestConveyor.MakeRawRequest<LoginResponse>(
                _loginRpc,
                () => _loginRequestFactory.Create(registrationSession),
                new RequestExecutionParams(false, true),
                createQuery: JsonConvert.SerializeObject
                );
        }
        
        public Task<ApiResponse<RefreshResponse>> Refresh(string refreshToken)
        {
            return _requestConveyor.MakeRawRequest<RefreshResponse>(
                _refreshRpc,
                () => _refreshRequestFactory.Create(refreshToken),
                new RequestExecutionParams(false, true),
                createQuery: JsonConvert.SerializeObject
                );
        }

        /// <summary>
        /// The session token travels as a query parameter named sessionToken; the name is taken
        /// from the method parameter through nameof.
        /// </summary>
        public Task<ApiResponse<MeResponse>> GetMe(string sessionToken)
        {
            var parameters = new Dictionary<string, string>
            {
                {nameof(sessionToken), sessionToken}
            };
            // The address is rebuilt on every call because the query parameters change, and each
            // call sends its own.
            var meRpc = new RpcAddress(_loginServiceCommunicator, 
                "me", 
                RequestPlacement.Query,
                HttpMethod.Get,
                parameters: parameters);

            // The delegate returns an empty object because this request carries its data in the
            // query, not in the body.
            return _requestConveyor.MakeRawRequest<MeResponse>(
                meRpc,
                () => new object(),
                new RequestExecutionParams(false, true),
                createQuery: JsonConvert.SerializeObject
            );
        }
    }
}
