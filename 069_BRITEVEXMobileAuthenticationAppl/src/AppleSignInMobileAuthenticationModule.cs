/*
 * Registers the mobile Apple sign-in services on top of the base module's registrations. Both
 * service APIs get the conveyor registered under the name "Unwired", and one register-data holder
 * per lifetime scope is shared by every consumer resolved in that scope.
 */
using ApiCommunication.API.Infra.Conveyor;
using Autofac;
using Autofac.Core;
using BRITEVEX.Authentication.AppleSignIn;
using BRITEVEX.Mobile.Authentication.AppleSignIn.Connect.Model;
using BRITEVEX.Mobile.Authentication.AppleSignIn.Model;
using BRITEVEX.Mobile.Authentication.AppleSignIn.Registration;
using BRITEVEX.Mobile.Authentication.AppleSignIn.Registration.Model;

namespace BRITEVEX.Mobile.Authentication.AppleSignIn
{
    public class AppleSignInMobileAuthenticationModule : AppleSignInAuthenticationModule
    {
        public override void Register(ContainerBuilder builder)
        {
            // Base registrations go first; Autofac resolves the last registration of a service by
            // default, so these override any earlier one for the same interface.
            base.Register(builder);

            // Per-lifetime-scope so values set on the holder are seen by both request factories
            // resolved in that scope.
            builder.RegisterType<AppleSignInRegisterDataProvider>().As<IAppleSignInRegisterDataProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<AppleSignInRegisterRequestFactory>().As<IAppleSignInRegisterRequestFactory>();
            // The named parameter overrides only the IRequestConveyor constructor argument; the
            // rest resolve normally.
            builder.RegisterType<AppleSignInRegistrationServiceApi>().As<BRITEVEX.Authentication.AppleSignIn.Registration.IAppleSignInRegistrationServiceApi>().WithParameter(ResolvedParameter.ForNamed<IRequestConveyor>("Unwired"));
            builder.RegisterType<AppleSignInConnectRequestFactory>()
                .As<BRITEVEX.Mobile.Authentication.AppleSignIn.Connect.Model.IAppleSignInConnectRequestFactory>();
            builder.RegisterType<BRITEVEX.Mobile.Authentication.AppleSignIn.Connect.AppleSignInConnectServiceApi>().As<BRITEVEX.Authentication.AppleSignIn.Connect.IAppleSignInConnectServiceApi>().WithParameter(ResolvedParameter.ForNamed<IRequestConveyor>("Unwired"));
        }
    }
}
