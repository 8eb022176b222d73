/*
 * Registers the Lucy Casino Map wheel configuration with Autofac as an IBonusGameConfiguration
 * twice, once for each type and skin id pair.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.WheelLucyCasinoMap.BonusGameContainer;

namespace BRITEVEX.WheelLucyCasinoMap.Registration
{
    public class WheelLucyCasinoMapModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<LucyCasinoMapWheelConfiguration>().As<BonusGame.Contracts.IBonusGameConfiguration>()
                .WithMetadata("type", "LucyCasinoWheel").WithMetadata("skinId", 507);
            
            // Same class again with different metadata, LucyCasinoWheelSlotoQuest and 11507, so a
            // lookup by either metadata pair finds this configuration.
            builder.RegisterType<LucyCasinoMapWheelConfiguration>().As<BonusGame.Contracts.IBonusGameConfiguration>()
                .WithMetadata("type", "LucyCasinoWheelSlotoQuest").WithMetadata("skinId", 11507);
        }
    }
}
