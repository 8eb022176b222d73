using Autofac;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Authentication
{
    /// <summary>
    /// What the login requests say about the client (the device ids of the guest registration come from
    /// the adapters' own providers, 068's DeviceInfoProvider and 027's AndroidDeviceInfoProvider).
    /// </summary>
    public class AuthenticationDeviceModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<LoginRequestDataProvider>().As<ILoginRequestDataProvider>();
        }
    }
}
