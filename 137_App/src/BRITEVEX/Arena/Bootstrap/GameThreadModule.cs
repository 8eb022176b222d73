using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Arena.Bootstrap
{
    /// <summary>
    /// The game thread, as the program's parts take it (Monosyne.Threading.IThreadEnvironment, e.g. the feature
    /// module starters): the running game's GameThreadEnvironment, where its controllers and scenes run.
    /// </summary>
    public class GameThreadModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.Register(c => c.Resolve<Monosyne.Game>().Platform.GameThreadEnvironment)
                .As<Monosyne.Threading.IThreadEnvironment>()
                .SingleInstance();
        }
    }
}
