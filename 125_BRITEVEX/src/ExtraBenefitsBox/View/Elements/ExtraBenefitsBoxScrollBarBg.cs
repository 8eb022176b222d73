/*
 * Scroll-bar background for the extra benefits box, loaded from its own scene resource. All of its
 * behavior comes from BaseSliderContainer, and InitializeComponents only defers to the base.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using BRITEVEX.CommonViews.Scroll;

namespace BRITEVEX.ExtraBenefitsBox.View.Elements
{
    [SF.Common.UI.SceneResource("ExtraBenefitsBox/sceneScrollBarBg.object")]
    public class ExtraBenefitsBoxScrollBarBg : BaseSliderContainer
    {
        public ExtraBenefitsBoxScrollBarBg(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
