using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Mobile.Authentication.Odnoklassniki.Model;

namespace BRITEVEX.Mobile.Authentication.Odnoklassniki
{
    /// <summary>
    /// The network sign-in data that 071's register and connect calls send: 071's settable holder, one for the
    /// program, which the sign-in fills (the token and user id the player's Odnoklassniki sign-in gave). A holder
    /// registered elsewhere before it (079's caching storage) is kept as the default.
    /// </summary>
    public class OdnoklassnikiMobileDataModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<OdnoklassnikiAuthenticationMobileDataProvider>()
                .AsSelf()
                .As<IOdnoklassnikiAuthenticationMobileDataProvider>()
                .SingleInstance()
                .PreserveExistingDefaults();
        }
    }
}
