/*
 * Registers the Android Octopus service, its settings and its state notifier with Autofac, one
 * instance each per lifetime scope. Within a scope, the notifier passed into the service
 * constructor is therefore the same instance that others resolve as IOctopusAdsStateNotifier.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.OctopusAds.Service;
using BRITEVEX.OctopusAds.Settings;
using BRITEVEX.XA.Common.Google.Ads;

namespace BRITEVEX.XA.Common.Google.BootstrapperModules
{
    public class AndroidOctopusModule: IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<AndroidOctopusService>().As<IOctopusAdsService>().InstancePerLifetimeScope();
            builder.RegisterType<AndroidOctopusSettings>().As<IOctopusSettings>().InstancePerLifetimeScope();
            builder.RegisterType<AndroidOctopusVideoAdsStateNotifier>().As<IOctopusAdsStateNotifier>().InstancePerLifetimeScope();
        }
    }
}
