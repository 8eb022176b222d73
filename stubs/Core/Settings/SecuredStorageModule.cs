// Stand-in for the framework's registration of the device's secure store (Core.Settings.ISecureKeyValueStorage).
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace Core.Settings
{
    public class SecuredStorageModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SecuredStorageStub>().As<ISecureKeyValueStorage>().SingleInstance();
        }
    }
}
