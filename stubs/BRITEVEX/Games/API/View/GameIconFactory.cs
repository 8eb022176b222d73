// Stand-in for the lobby's game icon factory (BRITEVEX.Games.API.View): makes placeholder icon nodes (GameIconNode).
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Games.API.GameIcon;
using Monosyne;

namespace BRITEVEX.Games.API.View
{
    public class GameIconFactory : IGameIconFactory
    {
        private readonly Game _game;

        public GameIconFactory(Game game)
        {
            _game = game;
        }

        public IGameIconNode CreateIcon() => new GameIconNode(_game);

        public IGameIconNode CreateIcon(GameIconViewModel model)
        {
            var icon = CreateIcon();
            icon.SetData(model);
            return icon;
        }
    }

    public class GameIconFactoryModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<GameIconFactory>().As<IGameIconFactory>().SingleInstance();
        }
    }
}
