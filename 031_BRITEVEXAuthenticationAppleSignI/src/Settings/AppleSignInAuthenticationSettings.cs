/*
 * Reads the Apple Sign In application configuration string from dynamic config under
 * "user_service:applesignin_application_config" and exposes it read-only. The value is read once,
 * in the constructor, so later config changes do not reach an existing instance.
 */
using DynamicConfig;
using BRITEVEX.Authentication.AppleSignIn.Connect.Flow;
using BRITEVEX.Authentication.AppleSignIn.Flow;
using BRITEVEX.Authentication.AppleSignIn.Registration;

namespace BRITEVEX.Authentication.AppleSignIn.Settings
{
	public class AppleSignInAuthenticationSettings : IAppleSignInAuthenticationSettings
	{
		private readonly string _applicationConfiguration;

		public AppleSignInAuthenticationSettings(IDynamicConfig dynamicConfig)
		{
			_applicationConfiguration = dynamicConfig.Get<string>("user_service:applesignin_application_config");
		}

		public string ApplicationConfiguration
		{
			get { return _applicationConfiguration; }
		}
	}
}
