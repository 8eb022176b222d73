/*
 * Registers the same bonus configuration class as an IBonusGameConfiguration twice with Autofac,
 * once with metadata type "Bastille" and once with "Bastille_mfe", so a lookup by either value
 * finds it.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BastilleBonus.BonusGameContainer;
using BRITEVEX.BonusGame.Contracts;

namespace BRITEVEX.BastilleBonus.Registration
{
    public class BastilleBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<BastilleBonusConfiguration>().As<IBonusGameConfiguration>().WithMetadata("type", "Bastille");
            builder.RegisterType<BastilleBonusConfiguration>().As<IBonusGameConfiguration>().WithMetadata("type", "Bastille_mfe");
        }
    }
}
