/*
 * Registers the bonus wheel configuration in Autofac as an IBonusGameConfiguration, tagged with
 * type and skin metadata that consumers can match on.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Contracts;

namespace LucyCruiseBonusWheel.Registration
{
    public class LucyCruiseBonusWheelModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<LucyCruiseWheelBonusConfiguration>()
                .As<IBonusGameConfiguration>().WithMetadata("type", "LucyCruiseWheel").WithMetadata("skinId", 526);
        }
    }
}
