/*
 * Scroll-bar slider for the extra benefits box, loaded from its own scene resource. All of its
 * behavior comes from BaseSlider, and InitializeComponents only defers to the base.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using BRITEVEX.CommonViews.Scroll;

namespace BRITEVEX.ExtraBenefitsBox.View.Elements
{
    [SF.Common.UI.SceneResource("ExtraBenefitsBox/sceneScrollBarSlider.object")]
    public class ExtraBenefitsBoxScrollBarSlider : BaseSlider
    {
        public ExtraBenefitsBoxScrollBarSlider(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
