using Autofac;
using BRITEVEX.AutofacExtensions;

namespace AppleId
{
    /// <summary>
    /// Sign in with Apple where the device has none: 014's stub (never available; callers check IsAvailable before
    /// Authenticate) is the program's IAppleId unless a native sign-in is registered, which stays the default.
    /// </summary>
    public class AppleIdModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<AppleIdStub>().As<IAppleId>().SingleInstance().PreserveExistingDefaults();
        }
    }
}
