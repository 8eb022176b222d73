/*
 * Registers one bonus game configuration with Autofac so that a lookup of IBonusGameConfiguration
 * by its "type" metadata finds it under either of two keys.
 */
using Autofac;
using BRITEVEX.ArcDeTriompheBonus.BonusGameContainer;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Contracts;

namespace BRITEVEX.ArcDeTriompheBonus.Registration
{
    // ReSharper disable once UnusedMember.Global
    public class ArcDeTriompheBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // The same type is registered twice, and each registration has its own "type" value,
            // so each key resolves to its own component.
            builder.RegisterType<ArcDeTriompheBonusConfiguration>()
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", "ArcDeTriomphe");

            // Register ArcDeTriompheBonusConfiguration for ArcDeTriomphe_mfe bonus game
            builder.RegisterType<ArcDeTriompheBonusConfiguration>()
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", "ArcDeTriomphe_mfe");
        }
    }
}
