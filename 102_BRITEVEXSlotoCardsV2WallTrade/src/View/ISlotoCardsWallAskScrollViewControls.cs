/*
 * Gives the scroll component the sets and scroll bar containers plus a content manager.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.WallTrade.View
{
    public interface ISlotoCardsWallAskScrollViewControls
    {
        ContainerNode SetsContainer { get; }
        ContainerNode ScrollBarContainer { get; }
        IContentManager GetContentManager { get; }
    }
}
