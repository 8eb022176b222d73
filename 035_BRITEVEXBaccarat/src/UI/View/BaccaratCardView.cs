/*
 * Wraps a card's root node and content manager as a UI control, adding nothing beyond UIControlV3.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.Baccarat.UI.View
{
    public class BaccaratCardView : UIControlV3
    {
        public BaccaratCardView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }
    }
}
