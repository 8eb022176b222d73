using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Mobile.Authentication.Vkontakte.Model;

namespace BRITEVEX.Mobile.Authentication.Vkontakte
{
    /// <summary>
    /// The network sign-in data that 072's register and connect calls send: a settable holder, one for the program,
    /// which the sign-in fills (the token and user id the player's Vkontakte sign-in gave). A holder registered
    /// elsewhere before it (081's caching storage) is kept as the default.
    /// </summary>
    public class VkontakteMobileDataModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<VkontakteAuthenticationMobileDataProvider>()
                .AsSelf()
                .As<IVkontakteAuthenticationMobileDataProvider>()
                .SingleInstance()
                .PreserveExistingDefaults();
        }
    }
}
