/*
 * Registers six bonus game configuration classes with Autofac, each as an IBonusGameConfiguration.
 * Each registration carries a "types" metadata entry that lists the bonus game type names it
 * serves. Every inline list names a base type plus its SlotoClub and SlotoQuest variants. The
 * Samurai Honor and Chasing Fireflies lists come from their constants classes.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.JackpotPickBonus.BonusGameContainer;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.JackpotPickBonus.BonusGameContainer.CatchTurkey;
using BRITEVEX.JackpotPickBonus.BonusGameContainer.ChasingFireflies;
using BRITEVEX.JackpotPickBonus.BonusGameContainer.SamuraiHonor;

namespace BRITEVEX.JackpotPickBonus.Registration
{
    public class JackpotPickBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // Every registration is exposed under the same service type, so the "types" metadata
            // is what tells the six apart.
            builder.RegisterType<DoubleComedyBonusGameConfiguration>().As<IBonusGameConfiguration>()
                .WithMetadata("types", new[] {
                    "Dramedy", 
                    "DramedySlotoClub", 
                    "DramedySlotoQuest" });
            builder.RegisterType<CrazyRabbitBonusGameConfiguration>().As<IBonusGameConfiguration>()
                .WithMetadata("types", new[] {
                    "CrazyRabbit", 
                    "CrazyRabbitSlotoClub", 
                    "CrazyRabbitSlotoQuest"
                });
            builder.RegisterType<DuckyStrikeBonusGameConfiguration>().As<IBonusGameConfiguration>()
                .WithMetadata("types", new[]
                {
                    "DuckyStrikes", 
                    "DuckyStrikesSlotoClub", 
                    "DuckyStrikesSlotoQuest"
                });
            // For this registration and the next, the type names come from a shared constants
            // array, not from an inline list.
            builder.RegisterType<SamuraiHonorBonusGameConfiguration>().As<IBonusGameConfiguration>()
                .WithMetadata("types", SamuraiHonorBonusGameConstants.BonusGameTypes);
            builder.RegisterType<ChasingFirefliesBonusGameConfiguration>().As<IBonusGameConfiguration>()
                .WithMetadata("types", ChasingFirefliesBonusGameConstants.BonusGameTypes);
            builder.RegisterType<CatchTurkeyBonusGameConfiguration>().As<IBonusGameConfiguration>()
                .WithMetadata("types", new[] {
                    "CatchTurkey", 
                    "CatchTurkeySlotoClub", 
                    "CatchTurkeySlotoQuest"
                });
        }
    }
}
