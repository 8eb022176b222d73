/*
 * Binds the scroll bar slider scene resource to the shared BaseSlider behaviour, passing its node
 * and content manager through unchanged.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using BRITEVEX.CommonViews.Scroll;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.WallTrade.View
{
  [SceneResource("Wall/TradeArenaPopups/sceneScrollBarSlider.object")]
  public class SlotoCardsTradeArenaSlider : BaseSlider
  {
    public SlotoCardsTradeArenaSlider(ContainerNode node, IHierarchicContentManager contentManager)
      : base(node, contentManager)
    {
    }
  }
}
