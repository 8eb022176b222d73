// The farm map's rules screen (FarmMarketMapModule registers it): its scene beside the farm map's; all behaviour comes
// from MapRulesBase.
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.ProgressMap.UI;

namespace BRITEVEX.FarmMarketMap.UI
{
    [SceneResource("ProgressMapsModule/progressMap_0/scene_info.object", ScreenConstructor.ProgressMap, SceneVersion.V2)]
    public class FarmMapRules : MapRulesBase
    {
        public FarmMapRules(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }
    }
}
