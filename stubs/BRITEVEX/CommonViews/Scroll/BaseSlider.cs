// Stand-in for the framework's scroll bar thumb (BRITEVEX.CommonViews.Scroll.BaseSlider): a control from its own scene.
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Scroll
{
    public abstract class BaseSlider : UIControlV3
    {
        protected BaseSlider(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }
    }
}
