/*
 * Registers the Facebook connect service under a private name, binds the connect flow to that
 * named service through its constructor parameter, and registers the connect response processor.
 */
using Autofac;
using Autofac.Core;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Authentication.Facebook.Connect;
using BRITEVEX.Authentication.Facebook.Connect.Flow;
using BRITEVEX.Authentication.Connect;

namespace BRITEVEX.Authentication.Facebook
{
    public abstract class FacebookConnectModule : IModuleBootstrapper
    {
        private const string FacebookConnectService = "fb-connect-service";

        public virtual void Register(ContainerBuilder builder)
        {
            builder.RegisterType<FacebookConnectService>().Named<IConnectService>(FacebookConnectService);
            // The ForNamed parameter makes the flow receive the Facebook connect service instead
            // of whatever IConnectService is registered as default.
            builder
                .RegisterType<FacebookConnectFlow>()
                .As<IFacebookConnectFlow>()
                .WithParameter(ResolvedParameter.ForNamed<IConnectService>(FacebookConnectService));

            builder.RegisterType<FacebookConnectResponseProcessor>().As<IFacebookConnectResponseProcessor>();
        }
    }
}
