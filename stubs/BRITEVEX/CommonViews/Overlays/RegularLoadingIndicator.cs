// Stand-in for the framework's loading spinner (BRITEVEX.CommonViews.Overlays.RegularLoadingIndicator): a control over
// its own scene, shown in a holder while something loads.
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Overlays
{
    [SceneResource("Common/Loading/sceneRegularLoadingIndicator.object")]
    public class RegularLoadingIndicator : UIControlV3
    {
        public RegularLoadingIndicator(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }
    }
}
