using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Mobile.Authentication.Adapter.Vkontakte;

namespace BRITEVEX.Mobile.Authentication.Vkontakte
{
    /// <summary>
    /// The Vkontakte sign-in as the start registers it, composed as 027's Android composition composes the other
    /// networks: 072's mobile module, then 068's adapter, so the flow callers get is the adapter (guest sign-in, link,
    /// then the network's sign-in) and the network's own flow is its named inner flow.
    /// </summary>
    public class VkontakteMobileSignInModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterModule(new VkontakteMobileAuthenticationModule());
            builder.RegisterModule(new VkontakteMobileAdapterAuthenticationModule());
        }
    }
}
