/*
 * Registers the pick-bonus configuration with Autofac as the bonus-game configuration, giving its
 * asset tag and resource path by constructor parameter name.
 */
namespace BRITEVEX.GameFieldPickBonus.Registration
{
    using Autofac;
    using BRITEVEX.AutofacExtensions;
    using BRITEVEX.GameFieldPickBonus.BonusGameContainer;

    public class GameFieldPickBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // The two string values are matched to constructor parameters by name, so renaming
            // either parameter breaks the match. The "types" metadata lists the two bonus types
            // this configuration is offered for.
            builder.RegisterType<GameFieldPickBonusConfiguration>()
                .WithParameter((pi, c) => pi.Name == "assetTag", (pi, c) => "GameFieldPickBonus_OpenSesame")
                .WithParameter((pi, c) => pi.Name == "resourcePath", (pi, c) => "FreeSpinsGameModule/FreeSpinsGame_4/scene@.object")
                .As<BonusGame.Contracts.IBonusGameConfiguration>()
                .WithMetadata("types", new[]
                {
                    "OpenSesame",
                    "OpenSesameSlotoQuest"
                });
        }
    }
}
