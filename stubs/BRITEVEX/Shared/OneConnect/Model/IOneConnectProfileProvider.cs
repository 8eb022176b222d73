// Stand-in for the framework's OneConnect profile contract (BRITEVEX.Shared.OneConnect.Model.IOneConnectProfileProvider):
// 075's session monitor takes it and hands it to its base; nothing in the build reads from it.
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Shared.OneConnect.Model
{
    public interface IOneConnectProfileProvider
    {
    }

    public class OneConnectProfileProvider : IOneConnectProfileProvider
    {
    }

    public class OneConnectProfileProviderModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<OneConnectProfileProvider>().As<IOneConnectProfileProvider>().SingleInstance();
        }
    }
}
