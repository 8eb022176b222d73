// Stand-in for the framework's plain scroll bar thumb (Core.Utils.Math.Slider): the thumb of a table's scroll bar, from
// its own scene.
using Monosyne.Content;
using Monosyne.Scene.V3;
using BRITEVEX.CommonViews.Scroll;
using SF.Common.UI;

namespace Core.Utils.Math
{
    [SceneResource("Common/Scroll/sceneScrollBarSlider.object")]
    public class Slider : BaseSlider
    {
        public Slider(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }
    }
}
