/*
 * Registers the Happy Paws wheel configuration with Autofac as an IBonusGameConfiguration with
 * type HappyPawsWheel and skin id 470 metadata, so consumers can select it by metadata.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.WheelHappyPaws.BonusGameContainer;

namespace BRITEVEX.WheelHappyPaws.Registration
{
    public class WheelHappyPawsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<HappyPawsWheelBonusConfiguration>().As<BonusGame.Contracts.IBonusGameConfiguration>()
                .WithMetadata("type", "HappyPawsWheel").WithMetadata("skinId", 470);
        }
    }
}
