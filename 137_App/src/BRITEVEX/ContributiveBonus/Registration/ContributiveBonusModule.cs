using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.ContributiveBonus.Configuration;
using BRITEVEX.ContributiveBonus.UI.TrillionaireFactory;

namespace BRITEVEX.ContributiveBonus.Registration
{
    /// <summary>
    /// The contributive bonus feature's module, which 125's ModulesRegistratorCommand names and no part holds: the
    /// TrillionaireFactory configuration, which makes the bonus's container (its views on a view context) and its
    /// notifier.
    /// </summary>
    public class ContributiveBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<TrillionaireFactoryConfiguration>().As<IContributiveBonusConfiguration>();
        }
    }
}
