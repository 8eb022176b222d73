/*
 * Binds the scroll bar background scene resource to BaseSliderContainer, passing the node and
 * content manager through without adding behaviour.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using BRITEVEX.CommonViews.Scroll;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.WallTrade.View
{
  [SceneResource("Wall/TradeArenaPopups/sceneScrollBarBg.object")]
  public class SlotoCardsTradeArenaSliderContainer : BaseSliderContainer
  {
    public SlotoCardsTradeArenaSliderContainer(ContainerNode node, IHierarchicContentManager contentManager)
      : base(node, contentManager)
    {
    }
  }
}
