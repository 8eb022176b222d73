using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Mobile.Authentication.Adapter.Mailru;

namespace BRITEVEX.Mobile.Authentication.Mailru
{
    /// <summary>
    /// The Mail.ru sign-in as the start registers it, composed as the Odnoklassniki and Vkontakte ones are: the mobile
    /// module, then 068's adapter, so the flow callers get is the adapter (guest sign-in, link, then the network's
    /// sign-in) and the network's own flow is its named inner flow.
    /// </summary>
    public class MailruMobileSignInModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterModule(new MailruMobileAuthenticationModule());
            builder.RegisterModule(new MailruMobileAdapterAuthenticationModule());
        }
    }
}
