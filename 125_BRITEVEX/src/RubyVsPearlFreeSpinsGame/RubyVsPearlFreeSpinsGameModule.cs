/*
 * Registers the free-spins mini-game configuration with Autofac as a bonus-game configuration.
 */
using BRITEVEX.AutofacExtensions;
using Autofac;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.RubyVsPearlFreeSpinsGame.GameContainer;

namespace BRITEVEX.RubyVsPearlFreeSpinsGame
{
 
    public class RubyVsPearlFreeSpinsGameModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // One registration carries both type names together in a single "types" metadata
            // array.
            builder.RegisterType<RubyVsPearlFreeSpinsMiniGameConfiguration>().As<IBonusGameConfiguration>().WithMetadata("types", new[] {"RubyVsPearl","RubyVsPearlSlotoQuest"});
        }
    }
}
