/*
 * Binds a MapRulesBase subclass to a scene resource through the SceneResource attribute and passes
 * its root node and content manager straight to the base constructor.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.ProgressMap.UI;
using SF.Common.View;
using ContentSystem.Scenes;

namespace BRITEVEX.Civil3Map.UI
{  
    [SceneResource("ProgressMapsModule/progressMap_2/scene_info.object", ScreenConstructor.ProgressMap, SceneVersion.V2)]
    public class Civil3MapRules: MapRulesBase
    {
        public Civil3MapRules(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {

        }
    }
}
