using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.ContributiveBonus.Configuration;
using BRITEVEX.ContributiveBonus.Implementations;
using BRITEVEX.ContributiveBonus.ServerApi;
using BRITEVEX.ContributiveBonus.UI.TrillionaireFactory;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.ContributiveBonus.Registration
{
    /// <summary>
    /// The contributive bonus feature's module, which 125's ModulesRegistratorCommand names and no part holds: the
    /// TrillionaireFactory configuration, which makes the bonus's container (its views on a view context) and its
    /// notifier; the bonus's server calls for the signed-in session, and the starter of the controller that serves the
    /// slots' "BRITEVEX.ContributiveBonus" events.
    /// </summary>
    public class ContributiveBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<TrillionaireFactoryConfiguration>().As<IContributiveBonusConfiguration>();
            builder.RegisterType<ContributiveBonusApi>().As<IContributiveBonusApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<ContributiveBonusModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<ContributiveBonusController>().ExternallyOwned();
        }
    }
}
