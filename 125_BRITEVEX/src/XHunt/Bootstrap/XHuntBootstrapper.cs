/*
 * Registers the module-level services of the hunt feature and of its widget, payments, reward
 * notification and triggers sub-features into one Autofac builder. Each sub-configuration adds its
 * own registrations through ConfigureModule on the shared builder.
 */
using BRITEVEX.AutofacExtensions;
using BRITEVEX.XHunt.Payments.Bootstrapper;
using BRITEVEX.XHunt.RewardNotification.Common.Bootstrap;
using BRITEVEX.XHunt.Triggers.Bootstrapper;
using BRITEVEX.XHunt.Widget.Bootstrap;
using Autofac;

namespace BRITEVEX.XHunt.Bootstrap
{
    public class XHuntBootstrapper : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            XHuntConfiguration.ConfigureModule(builder);
            XHuntWidgetConfiguration.ConfigureModule(builder);
            XHuntPaymentConfiguration.ConfigureModule(builder);
            XHuntRewardNotificationConfiguration.ConfigureModule(builder);
            XHuntTriggersConfiguration.ConfigureModule(builder);
        }
    }
}
