/*
 * Starts an Apple Sign In login. It records AppleSignIn as the target login mode, then hands the
 * Apple Sign In registration service to the shared authentication flow, which produces the
 * LoginSession. The mode is set before the call, so it is already in place when the shared flow
 * runs.
 */
using System.Threading;
using System.Threading.Tasks;
using XLog;
using BRITEVEX.Authentication.AppleSignIn.Registration;
using BRITEVEX.Authentication.Flow;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Registration;
using BRITEVEX.Contracts.Session;
using SF.Common.Logging;

namespace BRITEVEX.Authentication.AppleSignIn.Flow
{
	public class AppleSignInAuthenticationFlow : IAppleSignInAuthenticationFlow
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AppleSignInAuthenticationFlow));
		
		/// <summary>
		/// Receives the named Apple Sign In registration service that the module injects.
		/// </summary>
		private readonly IRegistrationService _appleSignInRegistrationService;
		private readonly IAuthenticationFlow _commonAuthenticationFlow;
		private readonly ITargetLoginModeProvider _targetLoginModeProvider;

		public AppleSignInAuthenticationFlow(IRegistrationService appleSignInRegistrationService,
			IAuthenticationFlow commonAuthenticationFlow,
			ITargetLoginModeProvider targetLoginModeProvider)
		{
			_appleSignInRegistrationService = appleSignInRegistrationService;
			_commonAuthenticationFlow = commonAuthenticationFlow;
			_targetLoginModeProvider = targetLoginModeProvider;
		}

		public Task<LoginSession> Authenticate(CancellationToken token = new CancellationToken())
		{
			Log.Debug(LogCategory.Application | LogCategory.Social, "Start AppleSignIn authentication flow.");

			// Changes state on the shared provider, and the value stays after this call returns.
			_targetLoginModeProvider.TargetLoginMode = LoginMode.AppleSignIn;

			return _commonAuthenticationFlow.Authenticate(_appleSignInRegistrationService, token);
		}
	}
}
