/*
 * Registers the Apple Sign In authentication parts with an Autofac container. The registration and
 * connect services are registered only under private names. Each flow is then given its service
 * through a ResolvedParameter that looks up that name, so these flows get the Apple Sign In
 * implementations even when other IRegistrationService or IConnectService registrations exist. The
 * response processors and settings are registered by their interfaces only.
 */
using Autofac;
using Autofac.Core;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Authentication.AppleSignIn.Connect;
using BRITEVEX.Authentication.AppleSignIn.Connect.Flow;
using BRITEVEX.Authentication.AppleSignIn.Flow;
using BRITEVEX.Authentication.AppleSignIn.Registration;
using BRITEVEX.Authentication.AppleSignIn.Settings;
using BRITEVEX.Authentication.Connect;
using BRITEVEX.Authentication.Registration;


namespace BRITEVEX.Authentication.AppleSignIn
{
	public class AppleSignInAuthenticationModule : IModuleBootstrapper
	{
		/// <summary>
		/// Public so that other code can resolve the authentication flow by this name as well as by
		/// its interface.
		/// </summary>
		public const string AppleSignInAuthFlowService = "applesignin-auth-flow";

		private const string AppleSignInRegistrationService = "applesignin-reg-service";
		private const string AppleSignInConnectService = "applesignin-connect-service";

		public virtual void Register(ContainerBuilder builder)
		{
			builder.RegisterType<Registration.AppleSignInRegistrationService>().Named<IRegistrationService>(AppleSignInRegistrationService);

			builder.RegisterType<AppleSignInAuthenticationFlow>()
				.Named<IAppleSignInAuthenticationFlow>(AppleSignInAuthFlowService)
				.As<IAppleSignInAuthenticationFlow>()
				.WithParameter(ResolvedParameter.ForNamed<IRegistrationService>(AppleSignInRegistrationService));

			builder.RegisterType<AppleSignInRegisterResponseProcessor>().As<IAppleSignInRegisterResponseProcessor>();

			builder.RegisterType<Connect.AppleSignInConnectService>().Named<IConnectService>(AppleSignInConnectService);

			// Unlike the authentication flow, the connect flow has no name and can only be
			// resolved as IAppleSignInConnectFlow.
			builder.RegisterType<AppleSignInConnectFlow>()
				.As<IAppleSignInConnectFlow>()
				.WithParameter(ResolvedParameter.ForNamed<IConnectService>(AppleSignInConnectService));

			builder.RegisterType<AppleSignInConnectResponseProcessor>().As<IAppleSignInConnectResponseProcessor>();

			builder.RegisterType<AppleSignInAuthenticationSettings>().As<IAppleSignInAuthenticationSettings>();
		}
	}
}
