/*
 * Supplies the bottom panel's arena button icon as a sprite sheet.
 */
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.BottomPanel.Interactor
{
    internal interface IXHuntBottomPanelArenaInteractor
    {
        SpriteFrameSheet ArenaButtonIcon { get; }
    }
}
