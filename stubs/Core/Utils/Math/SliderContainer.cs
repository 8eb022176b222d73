// Stand-in for the framework's plain scroll bar track (Core.Utils.Math.SliderContainer): the track of a table's scroll
// bar, from its own scene.
using Monosyne.Content;
using Monosyne.Scene.V3;
using BRITEVEX.CommonViews.Scroll;
using SF.Common.UI;

namespace Core.Utils.Math
{
    [SceneResource("Common/Scroll/sceneScrollBarBg.object")]
    public class SliderContainer : BaseSliderContainer
    {
        public SliderContainer(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }
    }
}
