// Stand-in for the framework's machine icon source (BRITEVEX.Games.API.GameIcon.IGameIconProvider): the sprite sheet of a machine's icon.
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Games.API.GameIcon
{
    public interface IGameIconProvider
    {
        global::Monosyne.Sprite.SpriteFrameSheet Get(GameModel gameModel);
    }
}
