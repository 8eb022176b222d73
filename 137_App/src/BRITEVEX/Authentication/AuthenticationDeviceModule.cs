using Autofac;
using BRITEVEX.Android.Authentication.Standalone.Registration.Model;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Standalone.Registration.Model;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Authentication
{
    /// <summary>
    /// What the sign-in requests say about the client and the device: the login requests' client
    /// details, and the device ids of the guest registration. The device ids give way to the adapters'
    /// own providers (068's DeviceInfoProvider, 027's AndroidDeviceInfoProvider) once those parts
    /// register theirs.
    /// </summary>
    public class AuthenticationDeviceModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<LoginRequestDataProvider>().As<ILoginRequestDataProvider>();
            builder.RegisterType<GuestDeviceInfoProvider>().As<IDeviceInfoProvider>().As<IAndroidDeviceInfoProvider>().PreserveExistingDefaults();
        }
    }
}
