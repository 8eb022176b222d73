/*
 * Adds the mobile token provider, request factories and service APIs on top of the base Facebook
 * authentication registrations. Both service APIs receive the request conveyor registered under
 * the name "Unwired" instead of the default one. The request factories are registered without a
 * lifetime, so Autofac's default gives a new instance for each resolution.
 */
using Autofac;
using Autofac.Core;
using SF.Common.SocialNetwork;
using BRITEVEX.Authentication.Facebook;
using BRITEVEX.Authentication.Facebook.Connect;
using BRITEVEX.Authentication.Facebook.Registration;
using BRITEVEX.Mobile.Authentication.Facebook.Connect;
using BRITEVEX.Mobile.Authentication.Facebook.Connect.Model;
using BRITEVEX.Mobile.Authentication.Facebook.Model;
using BRITEVEX.Mobile.Authentication.Facebook.Registration;
using BRITEVEX.Mobile.Authentication.Facebook.Registration.Model;

namespace BRITEVEX.Mobile.Authentication.Facebook
{
    public class FacebookMobileAuthenticationModule : FacebookAuthenticationModule
    {
        public override void Register(ContainerBuilder builder)
        {
            // Base registrations come first, so any service registered again below resolves to the
            // later registration under Autofac's default rule.
            base.Register(builder);

            // One instance per lifetime scope means that whatever sets AccessToken and
            // AuthorizationToken is seen by both request factories resolved in the same scope.
            builder.RegisterType<FacebookTokenProvider>()
                .As<IFacebookTokenProvider>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<FacebookRegisterRequestFactory>()
                .As<IFacebookRegisterRequestFactory>();

            builder.RegisterType<FacebookRegistrationServiceApi>()
                .As<IFacebookRegistrationServiceApi>()
                .WithParameter(ResolvedParameter.ForNamed<ApiCommunication.API.Infra.Conveyor.IRequestConveyor>("Unwired"))
                .WithParameter(new TypedParameter(
                    typeof(ApiCommunication.API.Infra.Communicators.IServerCommunicator),
                    SF.Common.Dal.Communicators.ServerCommunicator.FbRegistrationService));

            builder.RegisterType<FacebookConnectRequestFactory>()
                .As<IFacebookConnectRequestFactory>();

            builder.RegisterType<FacebookConnectServiceApi>()
                .As<IFacebookConnectServiceApi>()
                .WithParameter(ResolvedParameter.ForNamed<ApiCommunication.API.Infra.Conveyor.IRequestConveyor>("Unwired"))
                .WithParameter(new TypedParameter(
                    typeof(ApiCommunication.API.Infra.Communicators.IServerCommunicator),
                    SF.Common.Dal.Communicators.ServerCommunicator.FbRegistrationConnectService));
        }
    }
}
