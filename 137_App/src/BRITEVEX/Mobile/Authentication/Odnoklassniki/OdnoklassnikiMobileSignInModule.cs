using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Mobile.Authentication.Adapter.Odnoklassniki;

namespace BRITEVEX.Mobile.Authentication.Odnoklassniki
{
    /// <summary>
    /// The Odnoklassniki sign-in as the start registers it, composed as 027's Android composition composes the other
    /// networks: 071's mobile module, then 068's adapter, so the flow callers get is the adapter (guest sign-in, link,
    /// then the network's sign-in) and the network's own flow is its named inner flow.
    /// </summary>
    public class OdnoklassnikiMobileSignInModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterModule(new OdnoklassnikiMobileAuthenticationModule());
            builder.RegisterModule(new OdnoklassnikiMobileAdapterAuthenticationModule());
        }
    }
}
