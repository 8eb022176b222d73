/*
 * Wires the Odnoklassniki API into Autofac as two decorator chains built from named registrations.
 * For authorization, the base OdnoklassnikiAuthorization is registered under "auth", and the
 * synchronization decorator around it is what gets exposed as IOdnoklassnikiAuthorization. For
 * IOdnoklassniki, the registrations nest the marshalling decorator around the exception-wrapping
 * decorator, that around the active-object decorator, and that around the facade, each link as a
 * single instance. The TaskScheduler passed to the constructor feeds the active-object decorator,
 * and the app id and keys for the settings come from dynamic config.
 */
namespace BRITEVEX.Social.Odnoklassniki.Bootstrap
{
	using System.Threading.Tasks;
	using Monosyne;
	using Monosyne.Threading;
	using DynamicConfig;
	using global::Odnoklassniki.Api;
	using AutofacExtensions;
	using Autofac;
	using Autofac.Core;
	using global::Odnoklassniki.Api.Settings;
	using ViewSettings = global::Odnoklassniki.Api.Settings.ViewSettings;
    using OdnoklassnikiSettings = global::Odnoklassniki.Api.Settings.OdnoklassnikiSettings;
    using SF.Common.ThridParty;

    public class OdnoklassnikiModule : IModuleBootstrapper
	{
        private const string SynchronizationServiceName = "auth-sync";
        private const string AuthorizationServiceName = "auth";
        private const string OdnoklassnikiFacadeServiceName = "facade";
        private const string ActiveObjectDecoratorServiceName = "ok-aod";
        private const string WrapExceptionDecoratorServiceName = "ok-wrap-ex";
        protected static readonly string SessionStoreName = "OdnoklassnikiSession";
        private readonly TaskScheduler _scheduler;

        public OdnoklassnikiModule(TaskScheduler scheduler)
        {
            _scheduler = scheduler;
        }

        public virtual void Register(ContainerBuilder builder)
        {
            builder.RegisterType<OdnoklassnikiAuthorization>().Named<IOdnoklassnikiAuthorization>(AuthorizationServiceName).SingleInstance();

            // Only this decorator is exposed as the unnamed IOdnoklassnikiAuthorization, so the
            // base type is reachable only through the "auth" name, which is handed to the
            // decorator as its constructor argument.
            builder.RegisterType<AuthorizationSynchronizationDecorator>()
                .WithParameter(ResolvedParameter.ForNamed<IOdnoklassnikiAuthorization>(AuthorizationServiceName))
                .Named<IOdnoklassnikiAuthorization>(SynchronizationServiceName)
                .As<IOdnoklassnikiAuthorization>()
                .SingleInstance();

            builder.RegisterType<OdnoklassnikiFacade>().Named<IOdnoklassniki>(OdnoklassnikiFacadeServiceName).SingleInstance();

            builder.RegisterType<OdnoklassnikiActiveObjectDecorator>()
                .WithParameter(ResolvedParameter.ForNamed<IOdnoklassniki>(OdnoklassnikiFacadeServiceName))
                .WithParameter(TypedParameter.From(_scheduler))
                .Named<IOdnoklassniki>(ActiveObjectDecoratorServiceName)
                .SingleInstance();

            builder.RegisterType<OdnoklassnikiWrapExceptionDecorator>()
                .WithParameter(ResolvedParameter.ForNamed<IOdnoklassniki>(ActiveObjectDecoratorServiceName))
                .Named<IOdnoklassniki>(WrapExceptionDecoratorServiceName)
                .SingleInstance();

            // This is the outermost link and the only IOdnoklassniki registration without a name,
            // so consumers resolve this end of the chain; its IThreadEnvironment is looked up from
            // Game's main-thread environment when the singleton is first built.
            builder.RegisterType<OdnoklassnikiMarshallDecorator>()
                .WithParameter(ResolvedParameter.ForNamed<IOdnoklassniki>(WrapExceptionDecoratorServiceName))
                    .WithParameter (new ResolvedParameter ((pi, c) => pi.ParameterType == typeof(IThreadEnvironment), (pi, c) => c.Resolve<Game> ().Platform.MainThreadEnvironment))
                .As<IOdnoklassniki>()
                .SingleInstance ();

            // No lifetime is set here, so every resolve of IOdnoklassnikiSettings reads the three
            // config keys again and builds new default ViewSettings.
            builder.Register<OdnoklassnikiSettings>(c =>
			{
				var config = c.Resolve<IDynamicConfig>();
				return new OdnoklassnikiSettings(
					config.Get<string>("odnoklassniki:app_id"),
					config.Get<string>("odnoklassniki:public_key"),
					config.Get<string>("odnoklassniki:private_key"),
					new ViewSettings());
			}).As<global::Odnoklassniki.Api.Settings.IOdnoklassnikiSettings>();

			// ExternallyOwned stops Autofac from calling Dispose, so whoever holds the instance
			// must dispose it for the IOdnoklassniki event handlers to be unsubscribed.
			builder.RegisterType<OdnoklassnikiLoginDialogLifecycleEventProvider>()
				.As<IThirdPartyDialogLifecycleEventProvider>()
				.ExternallyOwned();
		}
	}
}
