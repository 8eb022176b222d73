using ApiCommunication.Logger;
using ApiCommunication.Network;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Api;
using BRITEVEX.RemoteResourcesExtensions.Contracts;
using DynamicConfig;
using SF.Common.Settings;

namespace BRITEVEX.Network
{
    /// <summary>
    /// 083's services as the program's callers take them: the URL resolver of every server call and
    /// asset address, the communicator builder, and the API logger (with its request-time events).
    /// Once the container is built, the stage data gets the settings' game server (ServerStageData).
    /// </summary>
    public class NetworkModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<UriResolver>().AsSelf().As<IApiUriResolver>().As<IAssetsUrlResolver>().SingleInstance();
            builder.RegisterType<ServerCommunicatorBuilder>().As<IServerCommunicatorBuilder>().SingleInstance();
            builder.RegisterType<ResponseTimeLogger>().AsSelf().SingleInstance();
            builder.RegisterType<SlotomaniaApiLogger>().As<IApiLogger>().SingleInstance();
            builder.RegisterBuildCallback(container => ServerStageData.Apply(
                container.Resolve<DynamicConfigStore>(),
                container.ResolveOptional<ApplicationSettingsProvider>() ?? ApplicationSettingsProvider.FromProgramFolder()));
        }
    }
}
