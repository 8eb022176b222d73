// Stand-in for the framework's shared commands' registrations (BRITEVEX.Shared): contact support, the promo code refresh
// after a purchase and the drinks-on-us opening.
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Shared.ContactSupport;
using BRITEVEX.Shared.DrinksOnUs;
using BRITEVEX.Shared.PromoCode;

namespace BRITEVEX.Shared
{
    public class SharedCommandsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ContactSupportCommand>().AsSelf();
            builder.RegisterType<PromoCodeRefreshAfterPurchaseCommand>().AsSelf();
            builder.RegisterType<OpenDrinksOnUsCommand>().AsSelf();
        }
    }
}
