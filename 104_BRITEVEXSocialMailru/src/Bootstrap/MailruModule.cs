/*
 * Builds the Mail.Ru client in Autofac as a chain of named decorators, and registers the services
 * for a signed-in user. Resolving IMailRu without a name gives MailruMarshallDecorator. That wraps
 * MailruWrapExceptionDecorator, which wraps MailRuFacade, then MailRuActiveObjectDecorator, then
 * RestMailRu, and each layer finds the next one through a service name constant. Every layer is a
 * single instance, so all default IMailRu consumers share one chain.
 */
using System.Threading.Tasks;
using Autofac;
using Autofac.Core;
using Browser.Ng;
using DynamicConfig;
using MailRu;
using MailRu.Model;
using Monosyne;
using Monosyne.Threading;
using SF.Common.ThridParty;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Social.Mailru.Bootstrap;
using SocialNetwork;
using SocialNetwork.MailRu;
using ISessionStorage = Browser.Ng.ISessionStorage<MailRu.Model.Session>;

namespace BRITEVEX.Social.Mailru.Bootstrap
{
    public class MailruModule: IModuleBootstrapper
    {
        /// <summary>
        /// RestMailRu takes its ISessionStorage from the registration with this name, so that name
        /// must be registered before RestMailRu can be resolved.
        /// </summary>
        protected const string MailruSessionStorageServiceName = "mm-session-storage";
        private const string ActiveObjectDecoratorServiceName = "mm-aod";
        private const string PlatformFacebookServiceName = "mm-platform-impl";
        private const string ExceptionDecoratorServiceName = "mm-exception-dec";
        private const string MailruServiceName = "IMailRu";

        protected static readonly string MailruSessionStorageName = "MailRuSession";
        private static readonly int DefaultAvaWidth = 300;
        private static readonly int DefaultAvaHeigth = 300;

        private readonly TaskScheduler _scheduler;

        public MailruModule(TaskScheduler scheduler)
        {
            this._scheduler = scheduler;
        }

        public virtual void Register(ContainerBuilder builder)
        {
            // This registration is not shared, so each resolve creates a provider that subscribes
            // to the IMailRu events. Because of ExternallyOwned the container never calls Dispose,
            // so whoever resolves it must dispose it.
            builder.RegisterType<MailruLoginDialogLifecycleEventProvider>()
                .As<IThirdPartyDialogLifecycleEventProvider>()
                .ExternallyOwned();

            // Config is read on every resolve, since no lifetime is set. The constructor takes the
            // private key first and the app id second.
            builder.Register(c =>
            {
                var config = c.Resolve<IDynamicConfig>();
                var appId = config.Get<string>("mailru:app_id");
                var sign = config.Get<string>("mailru:private_key");
                return new MailRuSettings(sign, appId);
            }).As<IMailRuSettings>();

            // This is the innermost layer. Its IThreadEnvironment argument is matched by parameter
            // type and taken from the Game's platform main thread environment at resolve time.
            builder
                .RegisterType<RestMailRu>()
                .WithParameter(ResolvedParameter.ForNamed<ISessionStorage>(MailruSessionStorageServiceName))
                .WithParameter(
                    new ResolvedParameter(
                        (pi, c) => pi.ParameterType == typeof(IThreadEnvironment),
                        (pi, c) => c.Resolve<Game>().Platform.MainThreadEnvironment))
                .Named<IMailRu>(PlatformFacebookServiceName)
                .SingleInstance();

            // Gets the scheduler given to the module constructor as its TaskScheduler argument.
            builder
                .RegisterType<MailRuActiveObjectDecorator>()
                .WithParameter(ResolvedParameter.ForNamed<IMailRu>(PlatformFacebookServiceName))
                .WithParameter(new TypedParameter(typeof(TaskScheduler), _scheduler))
                .Named<IMailRu>(ActiveObjectDecoratorServiceName)
                .SingleInstance();

            // ExternallyOwned keeps the container from disposing this shared layer.
            builder
               .RegisterType<MailRuFacade>()
               .WithParameter(ResolvedParameter.ForNamed<IMailRu>(ActiveObjectDecoratorServiceName))
               .Named<IMailRu>(MailruServiceName)
               .SingleInstance()
               .ExternallyOwned();

            builder
                .RegisterType<MailruWrapExceptionDecorator>()
                .WithParameter(ResolvedParameter.ForNamed<IMailRu>(MailruServiceName))
                .Named<IMailRu>(ExceptionDecoratorServiceName)
                .SingleInstance();

            // This is the outermost layer and the only one registered as the default IMailRu, so
            // plain resolves and constructor injection get it.
            builder
                .RegisterType<MailruMarshallDecorator>()
                .WithParameter(ResolvedParameter.ForNamed<IMailRu>(ExceptionDecoratorServiceName))
                .WithParameter(
                    new ResolvedParameter(
                        (pi, c) => pi.ParameterType == typeof(IThreadEnvironment),
                        (pi, c) => c.Resolve<Game>().Platform.MainThreadEnvironment))
                .As<IMailRu>()
                .SingleInstance();

            builder.RegisterInstance(
                new MailRuSocialNetworkSettings(DefaultAvaWidth, DefaultAvaHeigth));
        }
    }

    public class AuthenticatedAsMailruUserModule: IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            RegisterSocialApi(builder);
        }

        private static void RegisterSocialApi(ContainerBuilder builder)
        {
            // One instance per lifetime scope tagged "Authenticated". Autofac fails to resolve it
            // from a scope with no such tagged ancestor.
            builder.RegisterType<MailRuSocialNetwork>()
                .As<ISocialNetwork>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            // These two have no lifetime set, so each resolve creates a new instance.
            builder.RegisterType<MailRuSocialNetworkFeatures>()
                .As<IMailRuFeatures>();

            builder.RegisterType<global::SocialNetwork.MailRu.Permissions.MailRuPermissionsManager>()
                .As<global::SocialNetwork.Permissions.IPermissionsManager>();
        }
    }
}
