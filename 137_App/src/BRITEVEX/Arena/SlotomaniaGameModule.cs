using Autofac;
using BRITEVEX.AutofacExtensions;
using Monosyne;

namespace BRITEVEX.Arena
{
    /// <summary>
    /// Hands the running game on as SlotomaniaGame too (the start registers it as the engine's Game), for the services
    /// that take the game by its own type, as the login controllers do.
    /// </summary>
    public class SlotomaniaGameModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.Register(c => (SlotomaniaGame)c.Resolve<Game>()).AsSelf().ExternallyOwned();
        }
    }
}
