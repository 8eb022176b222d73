/*
 * Registers DeviceInfoProvider as the IDeviceInfoProvider implementation, the only registration
 * this module makes.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Authentication.Standalone.Registration.Model;
using BRITEVEX.Mobile.Authentication.Adapter.Standalone.Model;

namespace BRITEVEX.Mobile.Authentication.Adapter.Standalone
{
    public class StandaloneAdapterAuthenticationModule : IModuleBootstrapper
    {
        public virtual void Register(ContainerBuilder builder)
        {
            RegisterModelProviders(builder);
        }

        private static void RegisterModelProviders(ContainerBuilder builder)
        {
            // Uses Autofac's default instance-per-dependency lifetime, so each consumer gets a new
            // provider; both properties read live values anyway.
            builder.RegisterType<DeviceInfoProvider>().As<IDeviceInfoProvider>();
        }
    }
}
