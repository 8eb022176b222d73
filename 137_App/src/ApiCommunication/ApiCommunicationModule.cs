using Autofac;
using ApiCommunication.API.Infra;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Http;
using ApiCommunication.Http.RetryPolicies;
using BRITEVEX.AutofacExtensions;
using SF.Common.Settings;

namespace ApiCommunication
{
    /// <summary>
    /// Server calls: the conveyor with its retry step over the HTTP request manager. The URL resolver is
    /// 083's UriResolver (BRITEVEX.Network.NetworkModule); the client configurator gives way to any
    /// registered before it.
    /// </summary>
    public class ApiCommunicationModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<DefaultHttpClientConfigurator>().As<IHttpClientConfigurator>().SingleInstance().PreserveExistingDefaults();
            builder.RegisterType<ApiRequestManager>().As<IApiRequestManager>().SingleInstance();

            builder.Register(c => new ClientHttpSettings(Settings(c))).As<IClientHttpSettings>().SingleInstance();
            builder.RegisterType<TransientStatusRetryPolicy>().As<IRetryPolicy>().SingleInstance();
            builder.RegisterType<RepeatRequestConveyorStep>().As<IRequestConveyorStep>().SingleInstance();
            // Steps is a property that RequestConveyor needs before its first call: every registered step.
            builder.RegisterType<RequestConveyor>().As<IRequestConveyor>().PropertiesAutowired().SingleInstance();
            // The conveyor that calls without the session's wiring (the installation tracking asks for it by name).
            builder.RegisterType<RequestConveyor>().Named<IRequestConveyor>("Unwired").PropertiesAutowired().SingleInstance();
        }

        private static ApplicationSettingsProvider Settings(IComponentContext context)
        {
            return context.ResolveOptional<ApplicationSettingsProvider>() ?? ApplicationSettingsProvider.FromProgramFolder();
        }
    }
}
