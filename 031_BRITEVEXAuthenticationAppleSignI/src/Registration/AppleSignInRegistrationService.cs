/*
 * Registers an Apple Sign In user. It calls the registration API and passes the raw response to
 * the response processor, which returns the DTO or throws. The returned loginToken is wrapped in a
 * RegistrationSession tagged AppleSignIn. Any exception from the call or the processing is logged
 * and rethrown.
 */
using System;
using System.Threading.Tasks;
using XLog;
using BRITEVEX.Authentication.AppleSignIn.Registration.Model.Dto;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Registration;
using BRITEVEX.Authentication.Registration.Model;
using BRITEVEX.Contracts.Session;
using SF.Common.Logging;

namespace BRITEVEX.Authentication.AppleSignIn.Registration
{
	public class AppleSignInRegistrationService : IRegistrationService
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AppleSignInRegistrationService));

		private readonly IAppleSignInRegistrationServiceApi _registrationApi;
		private readonly IAppleSignInRegisterResponseProcessor _responseProcessor;
		
		public AppleSignInRegistrationService(IAppleSignInRegistrationServiceApi registrationApi, IAppleSignInRegisterResponseProcessor responseProcessor)
		{
			_registrationApi = registrationApi;
			_responseProcessor = responseProcessor;
		}

		public async Task<RegistrationSession> Register()
		{
			Log.Debug(LogCategory.Application | LogCategory.Social | LogCategory.Api, "Start to register Apple Sign In user via registration service.");

			try
			{
				var response = await _registrationApi.Register();

				RegisterResponse registerResponse = _responseProcessor.ProcessResponse(response);

				// The loginToken string is passed on unchecked, and firstRegistration is not read
				// here.
				return new RegistrationSession(new LoginToken(registerResponse.loginToken), LoginMode.AppleSignIn);
			}
			catch (Exception exception)
			{
				Log.Error(LogCategory.Application | LogCategory.Social | LogCategory.Api, "Failed to register Apple Sign In user via registration service.", exception);
				// A bare throw keeps the original exception and its stack trace, so callers still
				// see types such as UserIsBlockedException.
				throw;
			}
		}
	}
}
