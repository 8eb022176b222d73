// Stand-in for the lobby's game icon view model builder (BRITEVEX.Games.API.GameIcon): an icon's view model holds its game.
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Games.API.GameIcon
{
    public class GameIconViewModelBuilder : IGameIconViewModelBuilder
    {
        public GameIconViewModel Build(GameModel model) => new GameIconViewModel { GameModel = model };
    }

    public class GameIconViewModelBuilderModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<GameIconViewModelBuilder>().As<IGameIconViewModelBuilder>().SingleInstance();
        }
    }
}
