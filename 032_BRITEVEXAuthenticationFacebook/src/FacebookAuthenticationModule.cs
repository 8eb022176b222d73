/*
 * Registers the Facebook login parts with an Autofac builder: the registration service under a
 * name, the authentication flow wired to that named service, the register response processor, and
 * the settings.
 */
using Autofac;
using Autofac.Core;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Authentication.Facebook.Flow;
using BRITEVEX.Authentication.Facebook.Registration;
using BRITEVEX.Authentication.Facebook.Settings;
using BRITEVEX.Authentication.Registration;

namespace BRITEVEX.Authentication.Facebook
{
    public abstract class FacebookAuthenticationModule : IModuleBootstrapper
    {
        public const string FacebookAuthFlowService = "fb-auth-flow";
        protected const string FacebookRegistrationService = "fb-reg-service";

        public virtual void Register(ContainerBuilder builder)
        {
            builder.RegisterType<FacebookRegistrationService>().Named<IRegistrationService>(FacebookRegistrationService);
            // The flow is exposed both under the public name and as the default
            // IFacebookAuthenticationFlow. Its IRegistrationService constructor argument is
            // resolved from the named registration, so it gets the Facebook service rather than
            // another default implementation.
            builder
                .RegisterType<FacebookAuthenticationFlow>()
                .Named<IFacebookAuthenticationFlow>(FacebookAuthFlowService)
                .As<IFacebookAuthenticationFlow>()
                .WithParameter(ResolvedParameter.ForNamed<IRegistrationService>(FacebookRegistrationService));

            builder.RegisterType<FacebookRegisterResponseProcessor>().As<IFacebookRegisterResponseProcessor>();

            // SingleInstance makes every consumer share one settings object, so a change to its
            // mutable IsLimited flag is seen everywhere.
            builder.RegisterType<FacebookAuthenticationSettings>().As<IFacebookAuthenticationSettings>().SingleInstance();
        }
    }
}
