/*
 * Registers the bonus game configuration classes with Autofac as IBonusGameConfiguration, each
 * tagged with a "type" name and a numeric "skinId" metadata pair. One concrete class can appear
 * under several pairs: the Calavera class is registered three times and the WildRace class twice.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.PickWildIconBonus.BonusGameContainer;
using BRITEVEX.PickWildIconBonus.BonusGameContainer.Models;

namespace BRITEVEX.PickWildIconBonus.Registration
{
    public class PickWildIconBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // Each RegisterType call adds a separate registration of the same service. Code that
            // resolves the metadata of every registration sees five entries, while a plain single
            // resolve of IBonusGameConfiguration returns the last one registered.
            builder.RegisterType<CalaveraMilestoneBonusConfiguration>()
                .As<IBonusGameConfiguration>().WithMetadata("type", "CalaveraMilestone")
                .WithMetadata("skinId", 454);

            builder.RegisterType<CalaveraMilestoneBonusConfiguration>()
               .As<IBonusGameConfiguration>().WithMetadata("type", "CalaveraExpressMaas")
               .WithMetadata("skinId", 483);

            builder.RegisterType<CalaveraMilestoneBonusConfiguration>()
               .As<IBonusGameConfiguration>().WithMetadata("type", "CalaveraMilestoneSlotoQuest")
               .WithMetadata("skinId", 11454);

            builder.RegisterType<WildRaceMilestoneBonusConfiguration>()
                .As<IBonusGameConfiguration>().WithMetadata("type", "WildRaceMilestone")
                .WithMetadata("skinId", 494);

            builder.RegisterType<WildRaceMilestoneBonusConfiguration>()
                .As<IBonusGameConfiguration>().WithMetadata("type", "WildRaceMilestoneSlotoQuest")
                .WithMetadata("skinId", 11494);
        }
    }
}
