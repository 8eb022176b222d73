// Stand-in for the framework's touch hook builder (BRITEVEX.Contracts.Common): hooks on the game's touch panel.
using Autofac;
using BRITEVEX.AutofacExtensions;
using Monosyne;

namespace BRITEVEX.Contracts.Common
{
    public class TouchHookBuilder : ITouchHookBuilder
    {
        private readonly Game _game;

        public TouchHookBuilder(Game game)
        {
            _game = game;
        }

        public ITouchHook Build(string name) => new TouchHook(_game.Platform.TouchPanel);
    }

    public class TouchHookBuilderModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<TouchHookBuilder>().As<ITouchHookBuilder>().SingleInstance();
        }
    }
}
