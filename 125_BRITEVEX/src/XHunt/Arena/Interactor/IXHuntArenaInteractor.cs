/*
 * Provides the arena with the hunt icon as a sprite sheet.
 */
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.Arena.Interactor
{
    internal interface IXHuntArenaInteractor
    {
        SpriteFrameSheet GetHuntIcon();
    }
}
