// Stand-in for the framework's machine icon source (BRITEVEX.Games.API.GameIcon.IGameIconProvider's implementation): a
// machine's icon as the engine stand-in's sprite sheet, blank as the stand-in's scenes are (no art is in the tree).
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Games.API.Model;
using Monosyne.Sprite;

namespace BRITEVEX.Games.API.GameIcon
{
    public class GameIconProvider : IGameIconProvider
    {
        public SpriteFrameSheet Get(GameModel gameModel) => new SpriteFrameSheet(new byte[0]);
    }

    public class GameIconProviderModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<GameIconProvider>().As<IGameIconProvider>().SingleInstance();
        }
    }
}
