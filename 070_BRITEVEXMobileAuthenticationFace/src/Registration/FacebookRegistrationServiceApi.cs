/*
 * Sends the Facebook registration call. It works like the connect call but uses a
 * registration-prefixed path, sends no session token header, and gets its body from the register
 * request factory. The communicator is built once from a configuration key, and the endpoint is
 * rebuilt on every Register call from the current settings.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using BRITEVEX.Authentication.Facebook.Registration;
using BRITEVEX.Authentication.Facebook.Registration.Model.Dto;
using BRITEVEX.Authentication.Facebook.Settings;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Mobile.Authentication.Facebook.Registration.Model;

namespace BRITEVEX.Mobile.Authentication.Facebook.Registration
{
	public class FacebookRegistrationServiceApi : IFacebookRegistrationServiceApi
	{
	    private readonly IRequestConveyor _requestConveyor;
	    private readonly IFacebookRegisterRequestFactory _registerRequestFactory;
	    private readonly IFacebookAuthenticationSettings _authenticationSettings;

	    private readonly IServerCommunicator _communicator;
	    /// <summary>
	    /// Replaced on every Register call, so it holds only the latest endpoint.
	    /// </summary>
	    private RpcAddress _registerRpc;

	    public FacebookRegistrationServiceApi(IRequestConveyor requestConveyor,
            IFacebookRegisterRequestFactory registerRequestFactory,
            IFacebookAuthenticationSettings authenticationSettings,
            IServerCommunicatorBuilder communicatorBuilder)
	    {
	        _requestConveyor = requestConveyor;
            _registerRequestFactory = registerRequestFactory;
	        _authenticationSettings = authenticationSettings;

            _communicator = communicatorBuilder.Build("stage_data:fb_registration_service_path", ServerCommunicatorType.Dalc);
        }

		public Task<ApiResponse<RegisterResponse>> Register()
		{
            // Example: IsLimited false with ApplicationConfiguration "app" gives
            // "registration/app/accesstoken"; IsLimited true gives "registration/app/openid".
            var tokenType = _authenticationSettings.IsLimited ? "openid" : "accesstoken";
		    // Unlike the connect endpoint, this one is marked WithExpectNonSuccessStatusCode.
		    _registerRpc = new RpcAddress(_communicator, $"registration/{_authenticationSettings.ApplicationConfiguration}/{tokenType}", RequestPlacement.Url, HttpMethod.Post)
                .WithExpectNonSuccessStatusCode();

		    // The factory delegate runs inside the conveyor, so the tokens are read at send time.
		    return _requestConveyor.MakeRawRequest<RegisterResponse>(_registerRpc,
                _registerRequestFactory.Create,
                new RequestExecutionParams(),
                true, 
                JsonConvert.SerializeObject,
                "application/json");
		}
    }
}
