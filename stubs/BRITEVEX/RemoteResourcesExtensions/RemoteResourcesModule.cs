// Stand-in registration of the framework's remote-resource services (BRITEVEX.RemoteResourcesExtensions): the
// download listener, the remote-assets settings and the assets locale, one of each for the program.
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.RemoteResourcesExtensions.Assets.Logic;
using BRITEVEX.RemoteResourcesExtensions.Contracts;

namespace BRITEVEX.RemoteResourcesExtensions
{
    public class RemoteResourcesModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<RemoteResourceListener>().SingleInstance();
            builder.RegisterType<DownloadAssetsSettings>().As<IDownloadAssetsSettings>().AsSelf().SingleInstance();
            builder.RegisterType<AssetsLocaleReader>().As<IAssetsLocaleReader>().AsSelf().SingleInstance();
        }
    }
}
